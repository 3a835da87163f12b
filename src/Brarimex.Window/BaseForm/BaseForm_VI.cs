using Brarimex.Window.Core;

namespace Brarimex.Window.BaseForm
{
    /// <summary>
    /// What every presenter sees of its view.
    /// </summary>
    public interface BaseForm_VI
    {
        /// <summary>
        /// Sets up the view's controls; presenters call it when the form loads.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Shows the view as a modal dialog and returns how it was closed.
        /// </summary>
        FormResult ShowModal();
    }
}
