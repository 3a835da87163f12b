using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Brarimex.EditorDev.Command;
using Brarimex.Window.ChildForm;
using Brarimex.Window.Utility;

namespace Brarimex.Form.Library
{
	/// <summary>
	/// The component library panel: a tree of categories with their components. Dragging a
	/// component node carries the ComponentCreationCommand for its class, and the canvas that
	/// takes the drop places the component.
	/// </summary>
	public partial class LibraryForm_V : ChildForm_V, LibraryForm_VI
	{
		private EventHandler form_Load;

		public LibraryForm_V()
		{
			InitializeComponent();
			State = DefaultState;
			this.componentTreeView.ItemDrag += new ItemDragEventHandler(ComponentTreeView_ItemDrag);
		}

		public override DockState DefaultState
		{
			get
			{
				return DockState.DockRight;
			}
		}

		#region LibraryForm_VIメンバ

		public Action Form_Load
		{
			set
			{
				// Removes the previous wrapper first, so only the latest callback runs.
				Load -= form_Load;
				form_Load = (sender, e) => { value(); };
				Load += form_Load;
			}
		}

		public Func<string, ComponentCreationCommand> CreateComponentCreationCommand
		{
			get;
			set;
		}

		event Action<bool> LibraryForm_VI.Form_VisibleChanged
		{
			add { base.Form_VisibleChanged += value; }
			remove { base.Form_VisibleChanged -= value; }
		}

		/// <summary>
		/// The category node is found by its text and added when it is not there yet. The class
		/// name is kept in the component node's Tag; category nodes have none.
		/// </summary>
		public void AddNode(string parentNodeText, string childNodeText, string className)
		{
			var parentNode = TreeNodeCollectionUtils.FindTreeNodeByText(componentTreeView.Nodes, parentNodeText);
			if (parentNode == null)
			{
				parentNode = componentTreeView.Nodes.Add(parentNodeText);
			}
			var childNode = parentNode.Nodes.Add(childNodeText);
			childNode.Tag = className;
			parentNode.Expand();
		}

		#endregion
		#region ChildForm_VIメンバ

		/// <summary>
		/// DockPanel Suite matches saved layouts by this string.
		/// </summary>
		public override string PersistString
		{
			get
			{
				return "Brarimex.Form.Library.LibraryForm";
			}
		}

		#endregion
		/// <summary>
		/// Runs on every Load (a docked form loads again when a saved layout re-docks it); the
		/// presenter fills the tree afresh after it.
		/// </summary>
		public override void Initialize()
		{
			componentTreeView.Nodes.Clear();
		}

		#region 内部機能 private
		/// <summary>
		/// Only component nodes can be dragged; a category node carries no class name.
		/// </summary>
		private void ComponentTreeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			var className = ((TreeNode)e.Item).Tag as string;
			if (className == null)
			{
				return;
			}
			DoDragDrop(CreateComponentCreationCommand(className), DragDropEffects.Copy);
		}
		#endregion
	}
}
