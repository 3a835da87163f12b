/*
 * Shows the editor's job tree and component list and keeps them in step with the component and
 * canvas managers. Create wires the managers and the view; once the view is set, OnViewSet
 * connects the view's callbacks to private handlers and subscribes to manager events, which then
 * add, remove, rename or select tree nodes. User actions flow the other way: double-clicks reload
 * or scroll the canvas, name edits pass validation into an undoable rename, and selecting a node
 * fills the component list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.RootSystem;
using Brarimex.EditorDev;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;
using Brarimex.Utility.Log;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;
using Brarimex.Window.ParentForm;
using Brarimex.Window.Utility;

namespace Brarimex.Form.Job
{
	public class JobForm_P : ChildForm_P<JobForm_VI>
	{
		/// <summary>
		/// このクラスで発生するイベントの定義を分けたかっただけ
		/// </summary>
		public override event System.Action<bool> Form_VisibleChanged
		{
			// Subscriptions are forwarded straight to the view's event, so View must already be
			// assigned when a handler is added or removed.
			add
			{
				View.Form_VisibleChanged += value;
			}
			remove
			{
				View.Form_VisibleChanged -= value;
			}
		}

		/// <summary>
		/// Set by UpdateComponentList even when the path matches no component;
		/// ComponentListBox_DoubleClick prefixes it to list item names.
		/// </summary>
		private string selectedSubSystemPath;

		private bool isInitialized = false;

		private FileManager fileManager;

		/// <summary>
		/// Injected by Create; the getter is private, so only this class reads it.
		/// </summary>
		public CanvasManager CanvasManager
		{
			private get;
			set;
		}

		public ComponentManager ComponentManager
		{
			private get;
			set;
		}

		public OperationUndoStack OperationUndoStack
		{
			private get;
			set;
		}

		public JobForm_P(ParentForm_PI parentForm_P)
			: base(parentForm_P)
		{
		}

		public static ChildForm_PI Create(ParentForm_PI parentForm_PI, DevContext context)
		{
			var form_P = new JobForm_P(parentForm_PI);
			var form_V = new JobForm_V();

			// The managers are assigned before View because OnViewSet subscribes to
			// ComponentManager and CanvasManager events.
			form_P.ComponentManager = context.ComponentManager;
			form_P.CanvasManager = context.CanvasManager;
			form_P.fileManager = context.FileManager;
			form_P.OperationUndoStack = context.OperationUndoStack;
			form_P.View = form_V;

			return form_P;
		}

		internal void ComponentManager_Cleared()
		{
			View.Clear();
		}
		internal void ComponentManager_JobAdded(DsRootSystem rootSystem)
		{
			AddComponent(rootSystem);
		}
		internal void ComponentManager_ComponentAdded(DsComponentImpl com)
		{
			AddComponent(com);
		}
		internal void ComponentManager_ComponentRemoved(DsComponentImpl com)
		{
			RemoveComponent(com);
		}
		internal void ComponentManager_ComponentNameUpdated(string oldPath, string newPath)
		{
			View.UpdateNodeName(oldPath, newPath);
		}
		internal void CanvasManager_Reloaded()
		{
			// Mirrors the canvas's active system in the tree; with no active system, null is
			// passed to SelectNode.
			DsComponentImpl com = CanvasManager.ActiveSystemComponent;
			if (com == null)
			{
				View.SelectNode(null);
			}
			else
			{
				View.SelectNode(com.ComponentGuid);
			}
		}

		internal void AddComponent(DsComponentImpl com)
		{
			// Root systems become top-level nodes and subsystems go under their parent's node.
			// Other kinds get no node, but their children are still walked, so every descendant
			// subsystem is reached. Parents are added before their children.
			if (com.IsRootSystem)
			{
				View.AddJobNode(com.Data.ComponentGuid, com.Data.DefinitionName);
			}
			else if (com.IsSubSystem)
			{
				View.AddComponentNode(com.Data.ParentComponent.ComponentGuid, com.Data.ComponentGuid, com.Data.DefinitionName);
			}
			foreach (DsComponentData child in com.Data.ChildComponentDataList)
			{
				AddComponent(child.Component);
			}
		}

		protected override void OnViewSet()
		{
			// Ensures the view callbacks and manager subscriptions are made only once; a second
			// run would add each manager handler again, and every event would then update the view
			// twice.
			if (isInitialized)
			{
				return;
			}
			isInitialized = true;

			base.OnViewSet();

			View.Form_Load = Form_Load;
			View.JobTreeView_DoubleClick = JobTreeView_DoubleClick;
			View.JobTreeView_AfterJobNameEdit = JobTreeView_JobNameEdit;
			View.JobTreeView_AfterComponentNameEdit = JobTreeView_ComponentNameEdit;
			View.JobTreeView_AfterComponentSelect = JobTreeView_ComponentSelect;
			View.ComponentListUpdateEventHandler = UpdateComponentList;
			View.ComponentListBox_DoubleClick = ComponentListBox_DoubleClick;

			ComponentManager.Cleared += ComponentManager_Cleared;
			ComponentManager.ComponentNameUpdated += ComponentManager_ComponentNameUpdated;
			ComponentManager.JobAdded += ComponentManager_JobAdded;
			ComponentManager.ComponentAdded += ComponentManager_ComponentAdded;
			ComponentManager.ComponentRemoved += ComponentManager_ComponentRemoved;
			CanvasManager.Reloaded += CanvasManager_Reloaded;
		}

		private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Returns an error message for the dialog, or null when the name is accepted; the
		/// invalid-character check runs before the empty check.
		/// </summary>
		private static string CheckNodeName(string name)
		{
			if (!DsComponentImpl.IsValidDefinitionName(name))
			{
				return DsComponentImpl.InvalidDefinitionNameCharacter + " は使用できません。";
			}
			if (name.Length == 0)
			{
				return "名前を空欄にはできません。";
			}
			return null;
		}

		private void RemoveComponent(DsComponentImpl com)
		{
			// Only subsystem nodes are removed here; a root system is left in the tree.
			if (com.IsSubSystem)
			{
				View.RemoveComponentNode(com.Data.ComponentGuid);
			}
		}

		private void Form_Load()
		{
			try
			{
				Logger.BeginMethod(MethodBase.GetCurrentMethod());

				// The view is initialized before any node is added, and then each existing root
				// system is added recursively. Exceptions are logged and not rethrown.
				View.Initialize();

				IEnumerable<DsRootSystem> rootSystemList = ComponentManager.ComponentCollection.FindRootSystemList();
				rootSystemList.ToList().ForEach(x => AddComponent(x));
			}
			catch (System.Exception ex)
			{
				Logger.Error(ex.Message, ex);
			}
			finally
			{
				Logger.EndMethod(MethodBase.GetCurrentMethod());
			}
		}

		private void JobTreeView_DoubleClick()
		{
			try
			{
				Logger.BeginMethod(MethodBase.GetCurrentMethod());

				var selectedNodeGuid = View.SelectedNodeGuid;

				DsComponentImpl com;
				// With no node selected, the canvas is reloaded with no system.
				if(selectedNodeGuid == null)
				{
					CanvasManager.ReloadCanvas(null);
				}

				com = ComponentManager.ComponentCollection.FindByGuid(selectedNodeGuid);
				if (com == null)
				{
					return;
				}

				// Only root systems and subsystems open on the canvas; other components are
				// ignored.
				if (com.IsRootSystem || com.IsSubSystem)
				{
					CanvasManager.ReloadCanvas(com);
				}
			}
			catch (System.Exception ex)
			{
				Logger.Error(ex.Message, ex);
			}
			finally
			{
				Logger.EndMethod(MethodBase.GetCurrentMethod());
			}
		}

		private void JobTreeView_JobNameEdit(out bool cancel, string oldPath, string newPath, string newName)
		{
			// cancel tells the view to reject the edit. It stays false unless the name fails
			// CheckNodeName, in which case an error dialog is shown first. An accepted rename is
			// recorded on the undo stack, which is then flushed.
			cancel = false;

			string error = CheckNodeName(newName);
			if (error != null)
			{
				MessageBoxUtils.ShowOkErrorMessage(error, "ノードの編集");
				cancel = true;
				return;
			}

			ComponentManager.UpdateComponentNameAndPushUndoStack(oldPath, newPath);
			OperationUndoStack.Flush();
		}

		/// <summary>
		/// Same steps as JobTreeView_JobNameEdit, used for nodes below the top level.
		/// </summary>
		private void JobTreeView_ComponentNameEdit(out bool cancel, string oldPath, string newPath, string newName)
		{
			cancel = false;

			string error = CheckNodeName(newName);
			if (error != null)
			{
				MessageBoxUtils.ShowOkErrorMessage(error, "ノードの編集");
				cancel = true;
				return;
			}

			ComponentManager.UpdateComponentNameAndPushUndoStack(oldPath, newPath);
			OperationUndoStack.Flush();
		}

		private void JobTreeView_ComponentSelect(string path)
		{
			UpdateComponentList(path);
		}

		private void UpdateComponentList(string path)
		{
			// The path is stored before the lookup, so an unmatched path still becomes the prefix
			// for later list double-clicks while the list keeps its old contents.
			selectedSubSystemPath = path;

			DsComponentImpl subSystem = ComponentManager.ComponentCollection.FindByDefinitionPath(path);
			if (subSystem == null)
			{
				return;
			}

			IEnumerable<DsComponentData> childComponents = ComponentManager.ComponentCollection.GetChildrenComponent(subSystem.ComponentGuid);
			View.SetComponentListBox(childComponents.Select(x => x.DefinitionName));
		}

		private void ComponentListBox_DoubleClick(string definitionName)
		{
			// Builds the child's full path from the stored subsystem path: "JobA/Sub1" and "Motor"
			// give "JobA/Sub1/Motor". A match scrolls the canvas to the component's X and Y.
			string definitionPath = selectedSubSystemPath + "/" + definitionName;
			DsComponentImpl com = ComponentManager.ComponentCollection.FindByDefinitionPath(definitionPath);
			if (com != null)
			{
				CanvasManager.SetScrollPosition(com.X, com.Y);
			}
		}
	}
}
