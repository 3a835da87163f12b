/*
 * Shows jobs and their components as a tree under a single root node, plus a list box of entries
 * for the selected component, and turns tree and list events into calls on delegates that a caller
 * assigns through the JobForm_VI setters. Nodes are built by AddJobNode and AddComponentNode,
 * which record each node in a guid-to-node map used for later selection and removal. Renames and
 * selections are reported as slash-separated paths with the root's text removed. Clear, which
 * Initialize calls, must run before any node is added, because it creates the root node that job
 * nodes hang from.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Brarimex.Design.Component.Base;
using Brarimex.Window.ChildForm;
using Brarimex.Window.Utility;

namespace Brarimex.Form.Job
{
	public partial class JobForm_V : ChildForm_V, JobForm_VI
	{
		/// <summary>
		/// Text of the root node, and also the prefix that GetComponentPath strips from full paths.
		/// </summary>
		private const string Job = "ジョブ";

		private DsComponentGuid programGuid = new DsComponentGuid();
		/// <summary>
		/// Maps each job or component guid to its tree node; the root node has no entry.
		/// </summary>
		private Dictionary<DsComponentGuid, TreeNode> nodeList = new Dictionary<DsComponentGuid, TreeNode>();

		private EventHandler form_Load;
		private EventHandler jobTreeView_DoubleClick;
		private JobNameEditEventHandler afterJobNameEditEventHandler;
		private ComponentNameEditEventHandler afterComponentNameEditEventHandler;
		private ComponentSelectEventHandler afterComponentSelectEventHandler;
		private EventHandler componentListBox_DoubleClick;
		/// <summary>
		/// Set by a left double-click so the expand or collapse that the double-click would trigger
		/// can be cancelled.
		/// </summary>
		private bool doubleClicked = false;
		private TreeNode projectNode;

		public JobForm_V()
		{
			InitializeComponent();
			// Docks the form on the left, as DefaultState returns.
			State = DefaultState;
		}

		public DsComponentGuid SelectedNodeGuid
		{
			get
			{
				var selectedNode = jobTreeView.SelectedNode;
				if (selectedNode == null)
				{
					return null;
				}
				// Searches the map by value, so selecting the root or any node without an entry
				// yields null.
				foreach (var keyValuePair in nodeList)
				{
					if (keyValuePair.Value == selectedNode)
					{
						return keyValuePair.Key;
					}
				}
				return null;
			}
		}

		public override DockState DefaultState
		{
			get
			{
				return DockState.DockLeft;
			}
		}

		#region JobForm_VIメンバ

		public Action Form_Load
		{
			set
			{
				// Removes the previous wrapper before wrapping the new action, so setting the
				// property again replaces the handler instead of adding a second one.
				Load -= form_Load;
				form_Load = (sender, e) => { value(); };
				Load += form_Load;
			}
		}

		public Action JobTreeView_DoubleClick
		{
			set
			{
				jobTreeView.DoubleClick -= jobTreeView_DoubleClick;
				jobTreeView_DoubleClick = (sender, e) => { value(); };
				jobTreeView.DoubleClick += jobTreeView_DoubleClick;
			}
		}

		public JobNameEditEventHandler JobTreeView_AfterJobNameEdit
		{
			set { afterJobNameEditEventHandler = value; }
		}

		public ComponentNameEditEventHandler JobTreeView_AfterComponentNameEdit
		{
			set { afterComponentNameEditEventHandler = value; }
		}

		public ComponentSelectEventHandler JobTreeView_AfterComponentSelect
		{
			set { afterComponentSelectEventHandler = value; }
		}

		public Action<string> ComponentListUpdateEventHandler
		{
			private get;
			set;
		}

		public Action<string> ComponentListBox_DoubleClick
		{
			set
			{
				componentListBox.ListBox.DoubleClick -= componentListBox_DoubleClick;
				componentListBox_DoubleClick = (sender, e) =>
				{
					// The value is null when no item is selected, and the action then receives
					// null.
					var selectedItem = componentListBox.SelectedItem as string;
					Console.WriteLine(selectedItem);
					value(selectedItem);
				};
				componentListBox.ListBox.DoubleClick += componentListBox_DoubleClick;
			}
		}

		event Action<bool> JobForm_VI.Form_VisibleChanged
		{
			// Forwards the interface event to the base form's event.
			add { base.Form_VisibleChanged += value; }
			remove { base.Form_VisibleChanged -= value; }
		}

		#endregion
		#region ChildForm_VIメンバ

		public override string PersistString
		{
			get
			{
				// Fixed name the docking layout stores for this form.
				return "Brarimex.Form.Job.JobForm";
			}
		}

		#endregion
		/// <summary>
		/// Runs on every Load, and a docked form loads again when a saved layout re-docks it, so each
		/// handler is removed first and attached once.
		/// </summary>
		public override void Initialize()
		{
			this.jobTreeView.BeforeExpand -= new TreeViewCancelEventHandler(JobTreeView_BeforeExpand);
			this.jobTreeView.BeforeCollapse -= new TreeViewCancelEventHandler(JobTreeView_BeforeCollapse);
			this.jobTreeView.MouseDown -= new MouseEventHandler(JobTreeView_MouseDown);
			this.jobTreeView.BeforeLabelEdit -= new NodeLabelEditEventHandler(JobTreeView_BeforeLabelEdit);
			this.jobTreeView.AfterLabelEdit -= new NodeLabelEditEventHandler(JobTreeView_AfterLabelEdit);
			this.jobTreeView.AfterSelect -= new TreeViewEventHandler(JobTreeView_AfterSelect);
			this.jobTreeView.BeforeExpand += new TreeViewCancelEventHandler(JobTreeView_BeforeExpand);
			this.jobTreeView.BeforeCollapse += new TreeViewCancelEventHandler(JobTreeView_BeforeCollapse);
			this.jobTreeView.MouseDown += new MouseEventHandler(JobTreeView_MouseDown);
			this.jobTreeView.BeforeLabelEdit += new NodeLabelEditEventHandler(JobTreeView_BeforeLabelEdit);
			this.jobTreeView.AfterLabelEdit += new NodeLabelEditEventHandler(JobTreeView_AfterLabelEdit);
			this.jobTreeView.AfterSelect += new TreeViewEventHandler(JobTreeView_AfterSelect);

			Clear();
		}

		public void Clear()
		{
			jobTreeView.Nodes.Clear();
			nodeList.Clear();

			InitializeTreeView();

			componentListBox.Items.Clear();
		}

		public void AddJobNode(DsComponentGuid guid, string name)
		{
			var newNode = new TreeNode(name);
			// Requires projectNode, so Clear must have run first.
			projectNode.Nodes.Add(newNode);
			Expand(newNode);

			nodeList.Add(guid, newNode);
		}

		public void AddComponentNode(DsComponentGuid parentGuid, DsComponentGuid targetGuid, string name)
		{
			// An unknown parent or an already known target guid is ignored without error.
			if (!nodeList.ContainsKey(parentGuid))
			{
				return;
			}
			if (nodeList.ContainsKey(targetGuid))
			{
				return;
			}
			var newNode = new TreeNode(name);
			var parentNode = nodeList[parentGuid];
			parentNode.Nodes.Add(newNode);
			// Expands the parent and all of its ancestors so the new child is visible.
			Expand(parentNode);
			nodeList.Add(targetGuid, newNode);
		}

		public void RemoveJobNode(DsComponentGuid guid)
		{
			var targetNode = nodeList[guid];
			jobTreeView.Nodes.Remove(targetNode);
			// Map entries are dropped after the node leaves the tree, and the subtree still hangs
			// under the removed node, so its children are found.
			RemoveNodeEntries(targetNode);
		}

		public void RemoveComponentNode(DsComponentGuid guid)
		{
			var targetNode = nodeList[guid];
			var parentNode = targetNode.Parent;
			parentNode.Nodes.Remove(targetNode);
			RemoveNodeEntries(targetNode);
		}

		/// <summary>
		/// Drops the entries of a removed node and of every node under it.
		/// </summary>
		private void RemoveNodeEntries(TreeNode node)
		{
			foreach (TreeNode child in node.Nodes)
			{
				RemoveNodeEntries(child);
			}
			foreach (var key in nodeList.Where(x => x.Value == node).Select(x => x.Key).ToList())
			{
				nodeList.Remove(key);
			}
		}

		public void UpdateNodeName(string oldPath, string newPath)
		{
			// Walks one path segment per level, starting below the root. For example, oldPath
			// "A/B" with newPath "A/C" finds A among the jobs, then B among A's children, and sets
			// B's text to "C". If a segment is not found, nothing is renamed.
			TreeNodeCollection mySearchNodecol = projectNode.Nodes;
			string[] oldDirs = oldPath.Split(new[] { '/' });
			string[] newDirs = newPath.Split(new[] { '/' });
			string newName = newDirs[newDirs.Length - 1];
			int inc = 0;
			string value = oldDirs[inc];
			while (true)
			{
				var findedNode = TreeNodeCollectionUtils.FindTreeNodeByText(mySearchNodecol, value);
				if (findedNode == null)
				{
					break;
				}
				inc++;
				if (inc == oldDirs.Length)
				{
					findedNode.Text = newName;
					break;
				}
				value = oldDirs[inc];
				mySearchNodecol = findedNode.Nodes;
			}
		}

		public string GetNewPath(string oldPath, string newName)
		{
			// For example, "X/A/B" with "C" gives "X/A/C"; a path without a slash gives the new
			// name alone.
			int index = oldPath.LastIndexOf('/');
			if (index == -1)
			{
				return newName;
			}
			return oldPath.Substring(0, index) + '/' + newName;
		}

		public void SetComponentListBox(IEnumerable<string> valueList)
		{
			componentListBox.Items.Clear();
			componentListBox.Items.AddRange(valueList.ToArray());
		}

		public void SelectNode(DsComponentGuid guid)
		{
			if (guid == null)
			{
				jobTreeView.SelectedNode = projectNode;
				return;
			}
			// Assume the node is absent; if the guid is unknown, the current selection stays as it
			// is.
			var value = new TreeNode();
			bool found = nodeList.TryGetValue(guid, out value);
			if (!found)
			{
				return;
			}
			jobTreeView.SelectedNode = value;
		}

		#region 内部機能 private
		internal string RemoveRootName(string path)
		{
			// For example, "X/A/B" becomes "A/B"; a path with no separator, such as the root's,
			// gives null.
			var index = path.IndexOf("/");
			if (index == -1)
			{
				return null;
			}
			return path.Substring(index + 1);
		}

		internal bool CanEditNode(string path)
		{
			var index = path.IndexOf("/");
			// Only nodes below the root have a separator in their path, so the root label cannot
			// be edited.
			return index != -1;
		}

		private void InitializeTreeView()
		{
			projectNode = new TreeNode(Job);
			jobTreeView.Nodes.Add(projectNode);
		}

		private void Expand(TreeNode targetNode)
		{
			// Expands each node from the target up to the top of the tree.
			for (TreeNode node = targetNode; node != null; node = node.Parent)
			{
				node.Expand();
			}
		}

		private void JobTreeView_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.Clicks == 2)
			{
				doubleClicked = true;
			}
			else
			{
				doubleClicked = false;
			}
			if (e.Button == MouseButtons.Right)
			{
				// Selects the node under the cursor before the context menu opens, so the menu
				// acts on it; clicking empty space gives null.
				jobTreeView.SelectedNode = jobTreeView.GetNodeAt(e.X, e.Y);
			}
		}

		private void JobTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// The flag is cleared here, so only the first expand or collapse after a double-click
			// is cancelled.
			if (doubleClicked)
			{
				e.Cancel = true;
				doubleClicked = false;
			}
		}

		private void JobTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			if (doubleClicked)
			{
				e.Cancel = true;
				doubleClicked = false;
			}
		}

		private void JobTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			var path = e.Node.FullPath;
			if (!CanEditNode(path))
			{
				e.CancelEdit = true;
			}
		}

		private void JobTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Label is null when an edit ends without a change or is cancelled: nothing to rename.
			if (e.Label == null)
			{
				return;
			}
			// The node's text still holds the old name during this event, so FullPath is the old
			// path.
			var oldPath = e.Node.FullPath;
			var newName = e.Label;
			var newPath = GetNewPath(oldPath, newName);
			oldPath = RemoveRootName(oldPath);
			newPath = RemoveRootName(newPath);
			var cancel = false;
			// Direct children of the root are jobs. If the job handler is unset, a job rename
			// falls through to the component handler.
			if (e.Node.Parent == projectNode && afterJobNameEditEventHandler != null)
			{
				afterJobNameEditEventHandler.Invoke(out cancel, oldPath, newPath, newName);
			}
			else if (afterComponentNameEditEventHandler != null)
			{
				afterComponentNameEditEventHandler.Invoke(out cancel, oldPath, newPath, newName);
			}
			// A handler that sets cancel to true makes the tree view discard the new label.
			e.CancelEdit = cancel;
		}

		private void JobTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node == projectNode)
			{
				// Selecting the root clears both the component list and the context menu, so no
				// refresh item is offered for it.
				componentListBox.Items.Clear();
				treeViewContextMenuStrip.Items.Clear();
				return;
			}

			if (afterComponentSelectEventHandler != null)
			{
				var path = GetComponentPath(e.Node.FullPath);
				if (path == null)
				{
					return;
				}
				afterComponentSelectEventHandler.Invoke(path);
			}

			// The refresh item is added even when no selection handler is set.
			treeViewContextMenuStrip.Items.Clear();
			treeViewContextMenuStrip.Items.Add("最新の情報に更新", null, JobTreeViewUpdateMenuItem_Click);
		}

		private string GetComponentPath(string path)
		{
			var removePath = Job + "/";
			// Only a path that starts with the root text and a slash qualifies; any other path
			// gives null.
			var index = path.IndexOf(removePath);
			if (index != 0)
			{
				return null;
			}
			return path.Substring(removePath.Length);
		}

		private void JobTreeViewUpdateMenuItem_Click(object sender, EventArgs e)
		{
			if (ComponentListUpdateEventHandler != null)
			{
				var selectedComponentNode = jobTreeView.SelectedNode;
				if (selectedComponentNode == null)
				{
					return;
				}
				// Recomputes the path from the current selection, because the menu item holds no
				// node of its own.
				var path = GetComponentPath(selectedComponentNode.FullPath);
				if (path == null)
				{
					return;
				}
				ComponentListUpdateEventHandler.Invoke(path);
			}
		}
		#endregion
	}

}
