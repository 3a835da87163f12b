/*
 * A settings dialog where the user enters the path of the zip executable used for ZIP compression.
 * Another object wires in behaviour by assigning actions to OkButton_Click and CancelButton_Click.
 * It reads and writes the path through ZipExeFilePath and reports problems through Message, which
 * shows in red in the status strip. Enter presses OK and Esc presses Cancel, because they are the
 * form's accept and cancel buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.SettingsForm;

namespace Brarimex.Component.ProcessEx
{
	/// <summary>
	/// ZIP圧縮に使うプログラムのパスを設定する画面です。
	/// </summary>
	public class ProcessExForm_V : DsSettingsForm_V, ProcessExForm_VI
	{
		/// <summary>
		/// The wrapper now attached to the OK button, kept so that the next assignment can detach
		/// it.
		/// </summary>
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		private IContainer components;
		private GroupBox groupBox1;
		private KryptonLabel kryptonLabel1;
		private KryptonLabel kryptonLabel2;
		private KryptonTextBox zipExeFilePathText;
		private KryptonButton okButton;
		private KryptonButton cancelButton;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;

		// コンストラクタです
		public ProcessExForm_V()
		{
			this.InitializeComponent();
		}

		// ＯＫボタンを押した時のイベントを設定します
		public Action OkButton_Click
		{
			set
			{
				// Detaching the old wrapper first means a second assignment replaces the action
				// rather than running both; on the first assignment the field is null and the
				// removal does nothing.
				this.okButton.Click -= this.okButton_Click;
				this.okButton_Click = (sender, e) => value();
				this.okButton.Click += this.okButton_Click;
			}
		}

		// キャンセルボタンを押した時のイベントを設定します
		public Action CancelButton_Click
		{
			set
			{
				this.cancelButton.Click -= this.cancelButton_Click;
				this.cancelButton_Click = (sender, e) => value();
				this.cancelButton.Click += this.cancelButton_Click;
			}
		}

		// ステータス領域に表示するメッセージを設定します
		public string Message
		{
			set
			{
				this.statusLabel.Text = value;
			}
		}

		// zip.exeのファイルパスを取得または設定します
		public string ZipExeFilePath
		{
			get
			{
				return this.zipExeFilePathText.Text;
			}
			set
			{
				this.zipExeFilePathText.Text = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			this.zipExeFilePathText.Focus();
		}

		// リソースをクリーンアップします
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 画面部品を初期化します
		private void InitializeComponent()
		{
			this.components = new Container();
			this.groupBox1 = new GroupBox();
			this.kryptonLabel1 = new KryptonLabel();
			this.kryptonLabel2 = new KryptonLabel();
			this.zipExeFilePathText = new KryptonTextBox();
			this.okButton = new KryptonButton();
			this.cancelButton = new KryptonButton();
			this.statusStrip = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.kryptonLabel1);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 75);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ZIP圧縮";

			// kryptonLabel1
			this.kryptonLabel1.Location = new Point(6, 25);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new Size(398, 40);
			this.kryptonLabel1.TabIndex = 3;
			this.kryptonLabel1.Values.Text = "ZIP圧縮に使うプログラムを設定します。\r\n「zip.exeのパス」には実行ファイルのパスを指定してください。";

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 107);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(98, 20);
			this.kryptonLabel2.TabIndex = 21;
			this.kryptonLabel2.Values.Text = "zip.exeのパス : ";

			// zipExeFilePathText
			this.zipExeFilePathText.Location = new Point(116, 104);
			this.zipExeFilePathText.Name = "zipExeFilePathText";
			this.zipExeFilePathText.Size = new Size(306, 24);
			this.zipExeFilePathText.TabIndex = 0;

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, 146);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 1;
			this.okButton.Values.Text = "OK";

			// cancelButton
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(317, 146);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Values.Text = "キャンセル";

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			this.statusStrip.Location = new Point(0, 182);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(434, 23);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 22;

			// statusLabel
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(23, 18);
			this.statusLabel.Text = "---";

			// ProcessExForm_V
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, 205);
			this.Controls.Add(this.zipExeFilePathText);
			this.Controls.Add(this.kryptonLabel2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "ProcessExForm_V";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ZIP圧縮の設定";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
