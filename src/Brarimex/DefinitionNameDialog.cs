/*
 * Modal dialog for editing a definition name that holds no logic of its own. The presenter assigns
 * plain actions for load, OK, Cancel and text changes, and drives the form through write-only
 * properties. Each action setter unhooks its previous wrapper before hooking a new one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarimex.Utility.Language;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;
public class DefinitionNameDialog : BaseForm_V, IDefinitionNameDialog {
    /// <summary>
    /// Holds the current wrappers for the assigned actions so the next assignment can unsubscribe
    /// them.
    /// </summary>
    private System.EventHandler form_Load;
    private System.EventHandler okButtonClick;
    private System.EventHandler cancelButtonClick;
    private System.EventHandler nameChanged;
    private System.ComponentModel.IContainer components;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabelDefinitionName;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBoxDefinitionName;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessage;
    private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonCancel;
    private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonOk;
    /// <summary>
    /// Resets the tab order to text box 0, OK 1, Cancel 2. The designer values were 1, 6 and 5,
    /// which put Cancel before OK.
    /// </summary>
    public DefinitionNameDialog() {
        InitializeComponent();
        int tabIndex = 0;
        this.kryptonTextBoxDefinitionName.TabIndex = tabIndex++;
        this.kryptonButtonOk.TabIndex = tabIndex++;
        this.kryptonButtonCancel.TabIndex = tabIndex++;
    }
    /// <summary>
    /// The getter trims but the setter does not: setting "  A  " shows the spaces, yet the value
    /// reads back as "A".
    /// </summary>
    public string DefinitionName {
        get {
            return kryptonTextBoxDefinitionName.Text.Trim();
        }
        set {
            kryptonTextBoxDefinitionName.Text = value;
        }
    }
    public string ErrorMessage {
        set {
            toolStripStatusLabelMessage.Text = value;
        }
    }
    public bool IsOkEnabled {
        set {
            kryptonButtonOk.Enabled = value;
        }
    }
    /// <summary>
    /// Assigning twice leaves a single Load handler, because the old wrapper is removed before the
    /// new one is added.
    /// </summary>
    public System.Action Form_Load {
        set {
            base.Load -= form_Load;
            form_Load = (sender, e) => value();
            base.Load += form_Load;
        }
    }
    public System.Action OkButton_Click {
        set {
            kryptonButtonOk.Click -= okButtonClick;
            okButtonClick = (sender, e) => value();
            kryptonButtonOk.Click += okButtonClick;
        }
    }
    public System.Action CancelButton_Click {
        set {
            kryptonButtonCancel.Click -= cancelButtonClick;
            cancelButtonClick = (sender, e) => value();
            kryptonButtonCancel.Click += cancelButtonClick;
        }
    }
    public System.Action NameTextBox_TextChanged {
        set {
            kryptonTextBoxDefinitionName.TextChanged -= nameChanged;
            nameChanged = (sender, e) => value();
            kryptonTextBoxDefinitionName.TextChanged += nameChanged;
        }
    }
    /// <summary>
    /// OK starts disabled, so the dialog cannot be accepted through that button until IsOkEnabled
    /// is set to true.
    /// </summary>
    public override void Initialize() {
        IsOkEnabled = false;
    }
    /// <summary>
    /// DialogResult is set before Close so that a ShowDialog caller receives OK; CancelChanges does
    /// the same with Cancel.
    /// </summary>
    public void ApplyChanges() {
        DialogResult = DialogResult.OK;
        Close();
    }
    public void CancelChanges() {
        DialogResult = DialogResult.Cancel;
        Close();
    }
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the designer layout. The Cancel button also carries DialogResult.Cancel and is the
    /// form's CancelButton, so pressing Escape activates it.
    /// </summary>
    private void InitializeComponent() {
        this.kryptonLabelDefinitionName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        this.kryptonTextBoxDefinitionName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        this.statusStrip = new System.Windows.Forms.StatusStrip();
        this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
        this.kryptonButtonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.kryptonButtonOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.statusStrip.SuspendLayout();
        this.SuspendLayout();
        this.kryptonLabelDefinitionName.Location = new System.Drawing.Point(12, 13);
        this.kryptonLabelDefinitionName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.kryptonLabelDefinitionName.Name = StringDecoder.Decode("TMFOKPQs^]ZS\u000E");
        this.kryptonLabelDefinitionName.Size = new System.Drawing.Size(78, 20);
        this.kryptonLabelDefinitionName.TabIndex = 0;
        this.kryptonLabelDefinitionName.Values.Text = StringDecoder.Decode("");
        this.kryptonTextBoxDefinitionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.kryptonTextBoxDefinitionName.Location = new System.Drawing.Point(96, 13);
        this.kryptonTextBoxDefinitionName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.kryptonTextBoxDefinitionName.Name = StringDecoder.Decode("QZHq^RZkZGK}PG");
        this.kryptonTextBoxDefinitionName.Size = new System.Drawing.Size(172, 20);
        this.kryptonTextBoxDefinitionName.TabIndex = 1;
        this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripStatusLabelMessage});
        this.statusStrip.Location = new System.Drawing.Point(0, 71);
        this.statusStrip.Name = StringDecoder.Decode("LK^KJLlKMVO\u000E");
        this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
        this.statusStrip.Size = new System.Drawing.Size(280, 23);
        this.statusStrip.SizingGrip = false;
        this.statusStrip.TabIndex = 2;
        this.statusStrip.Text = StringDecoder.Decode("LK^KJLlKMVO\u000E");
        this.toolStripStatusLabelMessage.ForeColor = System.Drawing.Color.Red;
        this.toolStripStatusLabelMessage.Name = StringDecoder.Decode("ZMMPMrZLL^XZs^]ZS");
        this.toolStripStatusLabelMessage.Size = new System.Drawing.Size(28, 18);
        this.toolStripStatusLabelMessage.Text = StringDecoder.Decode("");
        this.kryptonButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.kryptonButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.kryptonButtonCancel.Location = new System.Drawing.Point(178, 43);
        this.kryptonButtonCancel.Name = StringDecoder.Decode("\\^Q\\ZS}JKKPQ");
        this.kryptonButtonCancel.Size = new System.Drawing.Size(90, 25);
        this.kryptonButtonCancel.TabIndex = 5;
        this.kryptonButtonCancel.Values.Text = StringDecoder.Decode("");
        this.kryptonButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.kryptonButtonOk.Location = new System.Drawing.Point(82, 43);
        this.kryptonButtonOk.Name = StringDecoder.Decode("PT}JKKPQ");
        this.kryptonButtonOk.Size = new System.Drawing.Size(90, 25);
        this.kryptonButtonOk.TabIndex = 6;
        this.kryptonButtonOk.Values.Text = StringDecoder.Decode("pt");
        this.AcceptButton = this.kryptonButtonOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.kryptonButtonCancel;
        this.ClientSize = new System.Drawing.Size(280, 94);
        this.Controls.Add(this.kryptonButtonOk);
        this.Controls.Add(this.kryptonButtonCancel);
        this.Controls.Add(this.statusStrip);
        this.Controls.Add(this.kryptonTextBoxDefinitionName);
        this.Controls.Add(this.kryptonLabelDefinitionName);
        this.Font = new System.Drawing.Font(StringDecoder.Decode(""), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(296, 132);
        this.Name = StringDecoder.Decode("mZQ^RZ{V^SPX`i");
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringDecoder.Decode("");
        this.statusStrip.ResumeLayout(false);
        this.statusStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
