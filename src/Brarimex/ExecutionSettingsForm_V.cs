/*
 * Exposes a settings form that holds one check button for the execution state, OK and Cancel
 * buttons and a status message label to a caller through properties. The caller supplies click
 * actions and reads or writes IsExecutionEnabled. Initialize must run once after construction so
 * the check button text follows its state. The explicit DsSettingsForm_VI members pass straight
 * through to the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarimex.Design.SettingsForm;
using Brarimex.Window.Core;
using YDs = Brarimex.Design.SettingsForm;


/// <summary>実行の有効・無効を設定する画面を表すクラスです。</summary>
class ExecutionSettingsForm_V : DsSettingsForm_V, IExecutionSettingsForm, DsSettingsForm_VI
{
	/// <summary>
	/// Keeps the handler now on okButton.Click so that the setter can detach it before attaching
	/// the next one.
	/// </summary>
	private System.EventHandler okClickHandler;
	private System.EventHandler cancelClickHandler;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.StatusStrip statusStrip;
	private System.Windows.Forms.ToolStripStatusLabel messageLabel;
	private ComponentFactory.Krypton.Toolkit.KryptonCheckButton editCheckButton;
	private System.Windows.Forms.ToolTip toolTip;
	private ComponentFactory.Krypton.Toolkit.KryptonLabel startupFileLabel;
	private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
	private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;

	/// <summary>画面の新たなインスタンスを生成します。</summary>
	public ExecutionSettingsForm_V() { InitializeComponent(); }

	public global::System.Action OkButton_Click
	{ set { this.okButton.Click -= this.okClickHandler;
	this.okClickHandler = ( sender, e) => { value();};
	this.okButton.Click += this.okClickHandler; } }

	public global::System.Action CancelButton_Click
	{ set { this.cancelButton.Click -= this.cancelClickHandler;
	this.cancelClickHandler = ( sender, e) => { value();};
	// The cancel button also has DialogResult.Cancel, so a click sets the form's result as well as
	// running the action.
	this.cancelButton.Click += this.cancelClickHandler; } }

	public string Message { set { this.messageLabel.Text = value; } }

	/// <summary>
	/// Setting this raises CheckedChanged, so after Initialize has run the button text is updated
	/// too.
	/// </summary>
	public bool IsExecutionEnabled { get { return this.editCheckButton.Checked; } set { this.editCheckButton.Checked = value; } }

	/// <summary>画面の初期化を行います。</summary>
	public override void Initialize()
	{
		this.UpdateEditButtonText();
		// Each call adds one more subscription and nothing removes it, so calling Initialize twice
		// runs the update twice.
		this.editCheckButton.CheckedChanged +=(b,c)=>{this.UpdateEditButtonText();};
	}
	private void UpdateEditButtonText()
	{
		if (this.editCheckButton.Checked)
		{
			this.editCheckButton.Text = StringDecoder.tu(@"　　〈〈　編集");
		}
		else
		{
			this.editCheckButton.Text = StringDecoder.tu(@"　編集　〉〉　　");
		}
	}



	#region コンポーネントの実装

	/// <summary>リソースを破棄します。</summary>
	/// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
	protected override void Dispose(bool disposing)
	{
		// components owns the ToolTip, so it is disposed only on managed disposal.
		if (disposing && (this.components != null)) { this.components.Dispose(); }
		base.Dispose(disposing);
	}

	/// <summary>
	/// デザイナー サポートに必要なメソッドです。
	/// このメソッドの内容をコード エディターで変更しないでください。
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.statusStrip = new System.Windows.Forms.StatusStrip();
		this.messageLabel = new System.Windows.Forms.ToolStripStatusLabel();
		this.editCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
		this.startupFileLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
		this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
		this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.statusStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// statusStrip
		// 
		this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.messageLabel});
		this.statusStrip.Location = new System.Drawing.Point(0, 100);
		this.statusStrip.Name = StringDecoder.tu("LK^KJLlKMVO");
		this.statusStrip.Size = new System.Drawing.Size(435, 23);
		this.statusStrip.SizingGrip = false;
		this.statusStrip.TabIndex = 24;
		// 
		// messageLabel
		// 
		this.messageLabel.ForeColor = System.Drawing.Color.Red;
		this.messageLabel.Name = StringDecoder.tu("LK^KJLs^]ZS");
		this.messageLabel.Size = new System.Drawing.Size(23, 18);
		this.messageLabel.Text = StringDecoder.tu(@"　");
		// 
		// editCheckButton
		// 
		this.editCheckButton.Location = new System.Drawing.Point(150, 12);
		this.editCheckButton.Name = StringDecoder.tu("^JKP|^LK|WZ\\T}JKKPQ");
		this.editCheckButton.Size = new System.Drawing.Size(105, 28);
		this.editCheckButton.TabIndex = 0;
		this.toolTip.SetToolTip(this.editCheckButton, StringDecoder.tu(@"　Ctrl ＋ E　"));
		this.editCheckButton.Values.Text = StringDecoder.tu(@"　編集　〉〉　　");
		// 
		// startupFileLabel
		// 
		this.startupFileLabel.Location = new System.Drawing.Point(12, 12);
		this.startupFileLabel.Name = StringDecoder.tu("TMFOKPQs^]ZS\u000C");
		this.startupFileLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.startupFileLabel.Size = new System.Drawing.Size(128, 20);
		this.startupFileLabel.TabIndex = 27;
		this.startupFileLabel.Values.Text = StringDecoder.tu(@"　起動時に開くファイル　");
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(318, 69);
		this.cancelButton.Name = StringDecoder.tu("\\^Q\\ZS}JKKPQ");
		this.cancelButton.Size = new System.Drawing.Size(105, 28);
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Values.Text = StringDecoder.tu(@"キャンセル");
		// 
		// okButton
		// 
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.okButton.Location = new System.Drawing.Point(206, 69);
		this.okButton.Name = StringDecoder.tu("PT}JKKPQ");
		this.okButton.Size = new System.Drawing.Size(105, 28);
		this.okButton.TabIndex = 1;
		this.okButton.Values.Text = StringDecoder.tu("pt");
		// 
		// ExecutionSettingsForm_V
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(435, 123);
		this.Controls.Add(this.statusStrip);
		this.Controls.Add(this.editCheckButton);
		this.Controls.Add(this.startupFileLabel);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringDecoder.tu(@"");
		this.Text = StringDecoder.tu(@"");
		this.statusStrip.ResumeLayout(false);
		this.statusStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion // コンポーネントの実装
	#region DsSettingsForm_VI 明示的インターフェイスの実装

	/// <summary>
	/// Each member forwards to the base form, so callers using the interface get the base
	/// behaviour.
	/// </summary>
	void DsSettingsForm_VI.CloseForm() { base.CloseForm(); }
	FormResult YDs.DsSettingsForm_VI.Result { get { return base.Result; } set { base.Result = value; } }
	System.Action YDs.DsSettingsForm_VI.Form_Load { set { base.Form_Load = value; } }
	System.Func<bool> YDs.DsSettingsForm_VI.Form_FormClosing { set { base.Form_FormClosing = value; } }

	#endregion // DsSettingsForm_VI 明示的インターフェイスの実装
}
