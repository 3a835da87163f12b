using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 真偽値配列定数の編集画面です。値は "1 0 1" のような文字列のまま扱います。
	/// </summary>
	internal class StBooleanArray_V : DsEditForm_V, StBooleanArray_VI
	{
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		private IContainer components;
		private GroupBox groupBox1;
		private KryptonLabel kryptonLabel1;
		private KryptonLabel kryptonLabel2;
		private KryptonTextBox valueText;
		private KryptonButton okButton;
		private KryptonButton cancelButton;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;
		private ErrorProvider errorProvider;

		// コンストラクタです
		public StBooleanArray_V()
		{
			this.InitializeComponent();
		}

		// ＯＫボタンを押した時のイベントを設定します
		public Action OkButton_Click
		{
			set
			{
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

		// 値を取得または設定します
		public string Value
		{
			get
			{
				return this.valueText.Text;
			}
			set
			{
				this.valueText.Text = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			// The presenter sets Value before calling this, so the text is only selected here,
			// never reset.
			this.valueText.Select();
			this.valueText.SelectAll();
		}

		// エラー表示を消去します
		public void ClearError()
		{
			this.errorProvider.SetError(this.valueText, null);
		}

		// 値のエラーを表示します
		public void SetValueError(string value)
		{
			this.errorProvider.SetError(this.valueText, value);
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
			this.valueText = new KryptonTextBox();
			this.okButton = new KryptonButton();
			this.cancelButton = new KryptonButton();
			this.statusStrip = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.errorProvider = new ErrorProvider(this.components);
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			((ISupportInitialize)this.errorProvider).BeginInit();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.kryptonLabel1);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 95);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "真偽値配列";

			// kryptonLabel1
			this.kryptonLabel1.Location = new Point(6, 25);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new Size(398, 60);
			this.kryptonLabel1.TabIndex = 3;
			this.kryptonLabel1.Values.Text = "真偽値の配列を出力します。\r\n値は 1 (真) または 0 (偽) を半角スペース区切りで入力してください。\r\n例 : 1 0 1";

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 121);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(42, 20);
			this.kryptonLabel2.TabIndex = 21;
			this.kryptonLabel2.Values.Text = "値 : ";

			// valueText
			this.valueText.Location = new Point(80, 119);
			this.valueText.Name = "valueText";
			this.valueText.Size = new Size(322, 22);
			this.valueText.TabIndex = 0;

			// errorProvider
			this.errorProvider.ContainerControl = this;

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, 161);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 1;
			this.okButton.Values.Text = "OK";

			// cancelButton
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(317, 161);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Values.Text = "キャンセル";

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			this.statusStrip.Location = new Point(0, 197);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(434, 23);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 22;

			// statusLabel
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(23, 18);
			this.statusLabel.Text = "---";

			// StBooleanArray_V
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, 220);
			this.Controls.Add(this.valueText);
			this.Controls.Add(this.kryptonLabel2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StBooleanArray_V";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "真偽値配列";
			this.groupBox1.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((ISupportInitialize)this.errorProvider).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
