using System;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;

namespace Brarimex.Design.SettingsForm
{
    /// <summary>
    /// What DsSettingsForm_P sees of a settings dialog.
    /// </summary>
    public interface DsSettingsForm_VI : BaseForm_VI
    {
        Action Form_Load { set; }

        /// <summary>
        /// Runs when the dialog is closing; returning true keeps it open.
        /// </summary>
        Func<bool> Form_FormClosing { set; }

        Action OkButton_Click { set; }

        Action CancelButton_Click { set; }

        string Message { set; }

        FormResult Result { get; set; }

        void CloseForm();
    }
}
