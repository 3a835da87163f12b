/*
 * Declares reading and writing a project file by path, with a Read event and a Write event.
 */
using System;
using System.Xml.Linq;
using Brarimex.Design.Project;

namespace Brarimex.EditorDev.Manager
{
	public interface FileManager
	{
		event Action<XElement> Read;

		/// <summary>
		/// Because Write is a multicast Func, invoking it returns only the last subscriber's
		/// XElement.
		/// </summary>
		event Func<XElement> Write;

		DsProject ReadProjectFile(string filePath);

		void WriteProjectFile(string filePath, DsProject project);
	}
}
