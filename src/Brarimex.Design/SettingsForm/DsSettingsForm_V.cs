using Brarimex.Window.BaseForm;

namespace Brarimex.Design.SettingsForm
{
    /// <summary>
    /// Base of the settings dialogs. Result, Form_Load, Form_FormClosing, CloseForm, ShowModal
    /// and Initialize come from BaseForm_V; each dialog adds its buttons, status line and fields.
    /// </summary>
    public class DsSettingsForm_V : BaseForm_V
    {
    }
}
