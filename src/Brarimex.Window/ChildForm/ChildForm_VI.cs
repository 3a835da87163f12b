using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Window.ChildForm
{
    /// <summary>
    /// What a child form's presenter sees of its dockable view.
    /// </summary>
    public interface ChildForm_VI
    {
        /// <summary>
        /// The name a saved dock layout knows the view by.
        /// </summary>
        string PersistString { get; }

        /// <summary>
        /// The dock state the view is shown in.
        /// </summary>
        DockState State { get; }
    }
}
