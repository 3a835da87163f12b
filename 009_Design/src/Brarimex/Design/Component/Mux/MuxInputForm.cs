using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarimex.Design.EditForm;

namespace Brarimex.Design.Component.Mux
{
	// DsMuxのビューのインターフェースです。
	interface IInputLengthEditForm : DsEditForm_VI
	{
		// 入力数を取得または設定します
		int InputDataLength { get; set; }
	}

	// DsMuxのビューです
	class MuxInputForm : DsEditForm_V, IInputLengthEditForm
	{
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		private IContainer components;
		private GroupBox groupBox1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown inputLengthUpDown;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;

		// コンストラクタです
		public MuxInputForm()
		{
			InitializeComponent();
		}

		// ＯＫボタンを押した時のイベントを取得または設定します
		public Action OkButton_Click
		{
			set
			{
				this.okButton.Click -= okButton_Click;
				this.okButton_Click = (sender, e) => value();
				this.okButton.Click += okButton_Click;
			}
		}

		// キャンセルボタンを押した時のイベントを取得または設定します
		public Action CancelButton_Click
		{
			set
			{
				this.cancelButton.Click -= cancelButton_Click;
				this.cancelButton_Click = (sender, e) => value();
				this.cancelButton.Click += cancelButton_Click;
			}
		}

		// ステータス領域に表示するメッセージを取得または設定します
		public string Message
		{
			set
			{
				statusLabel.Text = value;
			}
		}

		// 入力数を取得または設定します
		public int InputDataLength
		{
			get
			{
				// The up-down's minimum is 1, so this is at least 1.
				return Decimal.ToInt32(this.inputLengthUpDown.Value);
			}
			set
			{
				this.inputLengthUpDown.Value = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			this.inputLengthUpDown.Focus();
		}

		// リソースをクリーンアップする
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 画面部品を初期化します
		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.statusStrip = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.inputLengthUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.kryptonLabel1);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 100);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "MUX";

			// kryptonLabel1
			this.kryptonLabel1.Location = new Point(6, 25);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new Size(369, 64);
			this.kryptonLabel1.TabIndex = 3;
			this.kryptonLabel1.Values.Text = "入力ポートのリストをまとめて、リストのリストとして出力します。\r\n「入力数」には入力ポートの数を指定してください。";

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			this.statusStrip.Location = new Point(0, 202);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(434, 23);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 21;

			// statusLabel
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(23, 18);
			this.statusLabel.Text = "---";

			// cancelButton
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(317, 166);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 24;
			this.cancelButton.Values.Text = "キャンセル";

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, 166);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 23;
			this.okButton.Values.Text = "OK";

			// inputLengthUpDown
			this.inputLengthUpDown.Location = new Point(116, 124);
			this.inputLengthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.inputLengthUpDown.Name = "inputLengthUpDown";
			this.inputLengthUpDown.Size = new Size(90, 22);
			this.inputLengthUpDown.TabIndex = 22;
			this.inputLengthUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 126);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(78, 20);
			this.kryptonLabel2.TabIndex = 25;
			this.kryptonLabel2.Values.Text = "入力数 : ";

			// MuxInputForm
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, 225);
			this.Controls.Add(this.inputLengthUpDown);
			this.Controls.Add(this.kryptonLabel2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MuxInputForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "MUX";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
