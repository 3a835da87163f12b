using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Window.ParentForm
{
    /// <summary>
    /// What a child form's presenter sees of the presenter of the main form that hosts it.
    /// </summary>
    public interface ParentForm_PI
    {
        /// <summary>
        /// Docks a child form's view in the main form in the given state.
        /// </summary>
        void ShowChild(DockContent dockContent, DockState dockState);
    }
}
