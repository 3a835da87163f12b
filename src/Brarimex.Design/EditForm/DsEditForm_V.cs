using Brarimex.Window.BaseForm;

namespace Brarimex.Design.EditForm
{
    /// <summary>
    /// Base of the components' edit dialogs. The dialog plumbing that DsEditForm_VI asks for
    /// (Result, Form_Load, Form_FormClosing, CloseForm, ShowModal, Initialize) comes from
    /// BaseForm_V; each dialog adds its OK and Cancel buttons, its status line and its fields.
    /// </summary>
    public class DsEditForm_V : BaseForm_V
    {
    }
}
