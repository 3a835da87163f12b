/*
 * Reads and writes project files as XML. Reading loads the root, builds a DsProject from the name
 * in its project child, then passes the whole root to Read subscribers so they can take their own
 * data from the same document. Writing puts a project element with name and version under a new
 * root, appends the Write handler's element and saves.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Brarimex.Design.Project;
using Brarimex.EditorDev.Manager;
using Brarimex.Utility.Xml;
namespace Brarimex.Editor.Manager
{
	public class FileManagerImpl : FileManager
	{
		public event Action<XElement> Read;
		public event Func<XElement> Write;
		public DsProject ReadProjectFile(string filePath)
		{
			XElement root = XElement.Load(filePath);
			// Element names that XML does not allow as written are kept in their XML-encoded form.
			XElement projectElement = root.Element(XmlConvert.EncodeLocalName(StringDecoder.tu("oMPUZ\\K")));
			string projectName = XmlUtils.GetElementValue(projectElement, StringDecoder.tu("q^RZ"));
			XmlUtils.GetElementValue(projectElement, StringDecoder.tu("Wa"));
			DsProject result = new DsProject(projectName);
			if (this.Read != null)
			{
				// Subscribers run after the DsProject is built but before it is returned.
				this.Read(root);
			}
			return result;
		}
		public void WriteProjectFile(string filePath, DsProject project)
		{
			XElement content = new XElement(StringDecoder.tu("mPPK"));
			XElement projectElement = new XElement(XmlConvert.EncodeLocalName(StringDecoder.tu("oMPUZ\\K")), new object[]
			{
				new XElement(XmlConvert.EncodeLocalName(StringDecoder.tu("q^RZ")), project.Name),
				new XElement(StringDecoder.tu("Wa"), project.Version)
			});
			content.Add(projectElement);
			if (this.Write != null)
			{
				// With several handlers on this Func event, invoking it returns only the last
				// handler's element.
				content.Add(this.Write());
			}
			XmlUtils.Save(filePath, content);
		}
	}
}
