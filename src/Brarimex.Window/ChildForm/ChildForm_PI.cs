using System;

namespace Brarimex.Window.ChildForm
{
    /// <summary>
    /// What the plugin manager and the main form see of a dockable child form's presenter.
    /// </summary>
    public interface ChildForm_PI
    {
        /// <summary>
        /// Raised with the view's new visibility when it is shown or hidden.
        /// </summary>
        event Action<bool> Form_VisibleChanged;

        /// <summary>
        /// The folder the plugin was loaded from.
        /// </summary>
        string PluginDirectoryPath { set; }

        /// <summary>
        /// Shows the view in the parent form.
        /// </summary>
        void Load();

        /// <summary>
        /// Releases the view.
        /// </summary>
        void Unload();
    }
}
