/*
 * Mediates between one component and the definition-name dialog. The name is captured at
 * construction and shown when the form loads. It is copied back from the view only when OK is
 * pressed, so DefinitionName stays null after Cancel.
 */
using System;
using System.Windows.Forms;
using Brarimex.Design.Collection;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.Editor.Dev.Form;
using Brarimex.EditorDev.Operation;
using Brarimex.EditorDev.Operation.ParameterOperation;
using Brarimex.StateChart;
using Brarimex.Utility.Check;
using Brarimex.Utility.Language;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;
using Brarimex.Window.Interface.Form;
using Brarimex.Window.Util;
internal partial class DefinitionNamePresenter : BaseForm_P<IDefinitionNameDialog> {
    private string initialName;
    private DsComponentImpl TargetComponent { get; set; }
    private string EditedName { get; set; }
    private FormResult Result { get; set; }
    public DefinitionNamePresenter(Brarimex.Design.Component.Base.DsComponentImpl com) {
        this.TargetComponent = com;
        // Captured only once, so changes to the component's data after construction do not appear
        // when the form loads.
        initialName = com.Data.DefinitionName;
    }
    public string DefinitionName {
        get {
            return EditedName;
        }
        private set {
            EditedName = value;
        }
    }
    protected override void OnViewSet() {
        base.View.Form_Load = new System.Action(Form_Load);
        base.View.OkButton_Click = new System.Action(OkButton_Click);
        base.View.CancelButton_Click = new System.Action(CancelButton_Click);
        base.View.NameTextBox_TextChanged = new System.Action(NameTextBox_TextChanged);
        View.Initialize();
    }
    /// <summary>
    /// Assigning a different text raises the text box's TextChanged, which runs the
    /// NameTextBox_TextChanged handler.
    /// </summary>
    private void Form_Load() {
        base.View.DefinitionName = initialName;
        base.View.ErrorMessage = StringDecoder.Decode("");
    }
    private void OkButton_Click() {
        // The view trims the text, so the stored name never has surrounding whitespace.
        DefinitionName = View.DefinitionName;
        View.ApplyChanges();
    }
    private void CancelButton_Click() {
        View.CancelChanges();
    }
    /// <summary>
    /// Compares names with ordinal string equality; when targetName is null it matches only
    /// components whose DefinitionName is null.
    /// </summary>
    private sealed class DefinitionNameMatcher {
        public string targetName;
        public DefinitionNameMatcher() {
        }
        public bool Matches(DsComponentData x) {
            return x.DefinitionName == targetName;
        }
    }
}
