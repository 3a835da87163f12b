/*
 * Starts the editor's main window through its presenter and works its Job Explorer and Component
 * Library through named controls, as a user would. The tests select tree nodes, click context-menu
 * items, edit node labels and raise protected event methods through reflection. They then check
 * the shared editor context: the active system on the canvas, each component's data and the undo
 * stack. Components are placed with the Component Library's own creation command and added as one
 * undo step. Every test disposes its presenter through using when it ends.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarimex.Design.Component.Base;
using Brarimex.Editor.UserForm.MainForm;
using Brarimex.EditorDev.Command;
using Xunit;
using static Brarimex.Tests.StartedEditor;

namespace Brarimex.Tests
{
    /// <summary>
    /// The Job Explorer and the Component Library, docked by the start, through their views' controls
    /// (needs a display: xvfb-run).
    /// </summary>
    public class PanelTests
    {
        /// <summary>
        /// These full class names are used both to create the components and to compare against the
        /// class name stored in each library node's Tag.
        /// </summary>
        private const string AddClass = "Brarimex.Component.Math.DsAdd";
        private const string LoopSubSystemClass = "Brarimex.Design.Component.LoopSubSystem.DsLoopSubSystem";

        private static MainForm_V Start(MainForm_P presenter)
        {
            var view = StartedEditor.Start(presenter);
            // Pending window messages are processed so that loading and docking finish before the
            // tests look up controls by name.
            Application.DoEvents();
            return view;
        }

        /// <summary>
        /// Raises a control's protected On... event method, as the user's gesture would.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The On... methods are protected, so they are found through reflection by the runtime
            // type of e; EventArgs.Empty therefore matches OnDoubleClick(EventArgs).
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Places a component in the system on show as one undo step, with the library's command for its class.
        /// </summary>
        private static DsComponentImpl Place(MainForm_V view, string className, int x, int y)
        {
            // The Component Library is reached as the form that holds componentTreeView. Its
            // factory property maps a class name to the creation command the library uses.
            var library = TestJob.Find<TreeView>(view, "componentTreeView").FindForm();
            var create = (Func<string, ComponentCreationCommand>)library.GetType().GetProperty("CreateComponentCreationCommand").GetValue(library);
            var command = create(className);
            var parent = Context.CanvasManager.ActiveSystemComponent;
            var com = command.Create(new Point(x, y), command.GetName(), parent);
            // A null result from CanCreate means the active system accepts the component.
            Assert.Null(command.CanCreate(parent, com));
            Context.ComponentManager.AddComponentAndPushUndoStack(com);
            // The undo stack is flushed right after the push, so the placement is settled as its
            // own step before any later undo.
            UndoStack.Flush();
            return com;
        }

        [Fact]
        public void LibraryListsEveryRegisteredComponentUnderItsCategory()
        {
            using (var presenter = new MainForm_P()) {
                var tree = TestJob.Find<TreeView>(Start(presenter), "componentTreeView");

                // Each library entry is written as Category/Name=Tag, so the library shows every
                // registered component, and only those, when each FullName is that Category/Name
                // path.
                var listed = tree.Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>().Select(n => c.Text + "/" + n.Text + "=" + n.Tag));
                var registered = Context.PluginManager.ComponentInfoList.Values.Select(x => x.FullName + "=" + x.ClassName);
                Assert.Equal(registered.OrderBy(x => x), listed.OrderBy(x => x));
                Assert.Contains("Math/Add=" + AddClass, listed);
            }
        }

        [Fact]
        public void PickedComponentStandsAtItsPointInTheJobAndTheRefreshedListShowsIt()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var tree = TestJob.Find<TreeView>(view, "jobTreeView");
                var job = Context.CanvasManager.ActiveSystemComponent;

                var com = Place(view, AddClass, 120, 240);
                // Running the first context-menu command on the node under the root refreshes the
                // component list for that system.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                tree.ContextMenuStrip.Items[0].PerformClick();

                Assert.Equal(new[] { 120, 240 }, new[] { com.X, com.Y });
                // The component is expected to be a child of the system that was active when it
                // was placed.
                Assert.Same(job.Data, com.Data.ParentComponent);
                Assert.Equal(new[] { "Add" }, TestJob.Find<ListBox>(view, "componentListBox").Items.Cast<string>());
            }
        }

        [Fact]
        public void DoubleClickingASubsystemNodeShowsItOnTheCanvas()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var tree = TestJob.Find<TreeView>(view, "jobTreeView");
                var sub = Place(view, LoopSubSystemClass, 120, 120);

                // The subsystem's node sits under the system node and is found by its
                // DefinitionName.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(x => x.Text == sub.Data.DefinitionName);
                Raise(tree, "OnDoubleClick", EventArgs.Empty);

                Assert.Same(sub, Context.CanvasManager.ActiveSystemComponent);
            }
        }

        [Fact]
        public void DoubleClickingAListEntryScrollsTheCanvasToThatComponent()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var tree = TestJob.Find<TreeView>(view, "jobTreeView");
                var list = TestJob.Find<ListBox>(view, "componentListBox");
                // The component is placed at 600, 480, and after the double-click both scroll bars
                // must hold those same coordinates.
                Place(view, AddClass, 600, 480);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                tree.ContextMenuStrip.Items[0].PerformClick();

                list.SelectedItem = "Add";
                Raise(list, "OnDoubleClick", EventArgs.Empty);

                Assert.Equal(600, TestJob.Find<HScrollBar>(view, "hScrollBar").Value);
                Assert.Equal(480, TestJob.Find<VScrollBar>(view, "vScrollBar").Value);
            }
        }

        [Fact]
        public void RenamingASubsystemNodeRefusesAnEmptyNameAndIsUndoable()
        {
            using (var presenter = new MainForm_P()) {
                var view = Start(presenter);
                var tree = TestJob.Find<TreeView>(view, "jobTreeView");
                var sub = Place(view, LoopSubSystemClass, 120, 120);
                var node = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(x => x.Text == sub.Data.DefinitionName);
                var name = sub.Data.DefinitionName;
                var refused = 0;
                // The refusal opens a modal message box that would block the test. This WinForms
                // timer ticks on the UI thread while the modal loop pumps, and every 100 ms it
                // closes the box and counts the refusal.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) => {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
                    if (box != null) {
                        refused++;
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // BeginEdit creates the label-editing TextBox as the tree's child control, and
                // EndEdit(false) commits whatever text it holds.
                Action<string> rename = label => {
                    node.BeginEdit();
                    tree.Controls.OfType<TextBox>().Single().Text = label;
                    node.EndEdit(false);
                };

                rename("");
                // The empty name must be refused once, and both the component's data and the
                // node's text keep the old name.
                Assert.Equal(1, refused);
                Assert.Equal(name, sub.Data.DefinitionName);
                Assert.Equal(name, node.Text);

                rename("Renamed");
                // An edit ended without a change renames nothing and refuses nothing.
                node.BeginEdit();
                node.EndEdit(false);
                // The timer is stopped before checking that the count is still 1.
                timer.Stop();
                Assert.Equal(1, refused);
                Assert.Equal("Renamed", sub.Data.DefinitionName);
                Assert.Equal("Renamed", node.Text);
                // One click on the Undo menu item must restore the old name, which shows that the
                // unchanged edit pushed no undo step of its own.
                view.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.OfType<ToolStripItem>())
                    .Single(x => x.Name == "editUndoMenuItem").PerformClick();
                Assert.Equal(name, sub.Data.DefinitionName);
                Assert.Equal(name, node.Text);
            }
        }
    }
}
