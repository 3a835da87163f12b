using Brarimex.Window.Core;

namespace Brarimex.Window.BaseForm
{
    /// <summary>
    /// What a host sees of a presenter whose form it opens, e.g. a settings plugin.
    /// </summary>
    public interface BaseForm_PI
    {
        /// <summary>
        /// Shows the presenter's view as a modal dialog and returns how it was closed.
        /// </summary>
        FormResult ShowModal();
    }
}
