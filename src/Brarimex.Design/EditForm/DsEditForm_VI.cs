using System;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;

namespace Brarimex.Design.EditForm
{
    /// <summary>
    /// What DsEditForm_P sees of a component's edit dialog.
    /// </summary>
    public interface DsEditForm_VI : BaseForm_VI
    {
        Action Form_Load { set; }

        /// <summary>
        /// Runs when the dialog is closing; returning true keeps it open.
        /// </summary>
        Func<bool> Form_FormClosing { set; }

        Action OkButton_Click { set; }

        Action CancelButton_Click { set; }

        /// <summary>
        /// Text of the dialog's status line, e.g. why the input was refused.
        /// </summary>
        string Message { set; }

        FormResult Result { get; set; }

        void CloseForm();
    }
}
