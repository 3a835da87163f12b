/*
 * Declares the current project, a write-only project name, NewProject returning a component, and a
 * boolean property check.
 */
using Brarimex.Design.Project;

namespace Brarimex.EditorDev.Manager
{
	using Brarimex.Design.Component.Base;

	public interface ProjectManager
	{
		DsProject Project { get; set; }

		string ProjectName { set; }

		DsComponentImpl NewProject(string name);

		bool ValidateProperty();
	}
}
