using System.Linq;
using System.Windows.Forms;
using Brarimex.Design.Component.Base;
using Brarimex.Editor.UserForm.MainForm;
using Brarimex.EditorDev.Operation;

namespace Brarimex.Tests
{
    /// <summary>
    /// The editor as its start joins it: the main window shown through its presenter (needs a
    /// display: xvfb-run), and the process-wide context its managers come from.
    /// </summary>
    internal static class StartedEditor
    {
        public static EditorContext Context
        {
            get { return EditorContext.GetDevContext(); }
        }

        public static OperationUndoStack UndoStack
        {
            get { return (OperationUndoStack)Context.GetObject("OperationUndoStack"); }
        }

        /// <summary>
        /// Shows the main window, whose loading starts the editor.
        /// </summary>
        public static MainForm_V Start(MainForm_P presenter)
        {
            var view = new MainForm_V();
            presenter.View = view;
            view.Show();
            return view;
        }

        /// <summary>
        /// A menu, menu item or tool bar button of the main window, by name.
        /// </summary>
        public static ToolStripItem Item(MainForm_V view, string name)
        {
            var strips = view.Controls.OfType<ToolStrip>().Concat(new[] { view.MainMenuStrip }).Distinct();
            var items = strips.SelectMany(x => x.Items.Cast<ToolStripItem>()).ToList();
            return items.Concat(items.OfType<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.Cast<ToolStripItem>()))
                .Single(x => x.Name == name);
        }

        /// <summary>
        /// Places a component in the system on show, as one step of undo (as the canvas does).
        /// </summary>
        public static DsComponentImpl Place(string className, int x, int y)
        {
            var componentManager = Context.ComponentManager;
            var com = componentManager.CreateComponent(className, x, y, componentManager.GetComponentName(className),
                Context.CanvasManager.ActiveSystemComponent);
            componentManager.AddComponentAndPushUndoStack(com);
            UndoStack.Flush();
            return com;
        }
    }
}
