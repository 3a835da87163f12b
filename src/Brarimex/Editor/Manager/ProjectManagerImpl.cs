/*
 * Starts a new project. NewProject builds and initializes a root system component from
 * DsCollection and assigns a fresh DsProject through the ProjectManager property. It then
 * registers the root as a job with the component manager and reloads the canvas on it, returning
 * the root.
 */
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Utility;
using Brarimex.EditorDev.Manager;
using Brarimex.Design.Container;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Project;
namespace Brarimex.Editor.Manager
{
	public class ProjectManagerImpl : ProjectManager
	{
		public DsProject Project
		{
			get;
			set;
		}
		/// <summary>
		/// Write-only. It throws NullReferenceException when Project is unset.
		/// </summary>
		public string ProjectName
		{
			set
			{
				this.Project.Name = value;
			}
		}
		public ComponentManager ComponentManager
		{
			get;
			set;
		}
		public CanvasManager CanvasManager
		{
			get;
			set;
		}
		public ProjectManager ProjectManager
		{
			get;
			set;
		}
		public DsCollection DsCollection
		{
			get;
			set;
		}
		public DsComponentImpl NewProject(string name)
		{
			DsRootSystem dsRootSystem = DsComponentCreationUtils.CreateRootSystemComponent(this.DsCollection);
			dsRootSystem.Initialize();
			dsRootSystem.Data.DefinitionName = StringDecoder.tu("");
			// The project is stored through ProjectManager, not this instance's Project. This
			// object's Project changes only when ProjectManager refers to itself.
			this.ProjectManager.Project = new DsProject(name);
			this.ComponentManager.AddJob(dsRootSystem);
			this.CanvasManager.ReloadCanvas(dsRootSystem);
			return dsRootSystem;
		}
		public bool ValidateProperty()
		{
			return this.ComponentManager != null && this.CanvasManager != null && this.Project != null && this.DsCollection != null;
		}
	}
}
