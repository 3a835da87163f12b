/*
 * Defines the view contract of a dialog for entering a definition name: a presenter assigns load,
 * OK, cancel and text-changed callbacks, reads and writes DefinitionName, and pushes ErrorMessage
 * and the OK button's enabled state.
 */
using System;
using System.Windows.Forms;
using Brarimex.Design.Component.Variable;
using Brarimex.Design.Expression;
using Brarimex.EditorDev.Design.Composite;
using Brarimex.EditorDev.Manager;
using Brarimex.Utility.Event;
using Brarimex.Utility.Log;
using Brarimex.Utility.Window;
using Brarimex.Window.Core;
using Brarimex.Window.View;
using Brarimex.Window.SelectionStatus;

internal interface IDefinitionNameDialog : Brarimex.Window.BaseForm.BaseForm_VI, IDisposable
{
    string DefinitionName { get; set; }
    string ErrorMessage { set; }
    bool IsOkEnabled { set; }
    System.Action Form_Load { set; }
    System.Action OkButton_Click { set; }
    System.Action CancelButton_Click { set; }
    System.Action NameTextBox_TextChanged { set; }
    void CancelChanges();
    void ApplyChanges();
}
