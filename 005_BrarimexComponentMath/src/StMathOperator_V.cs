using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Math
{
	// StMathOperatorのビューのインターフェースです。
	interface StMathOperator_VI : DsEditForm_VI
	{
		// 画面のタイトルを設定します
		string Title { set; }

		// コンポーネントの説明を設定します
		string Description { set; }

		// 入力データ数を取得または設定します
		int InputDataLength { get; set; }
	}

	// 入力データ数を指定する演算コンポーネントのビューです。
	// 論理演算、集合演算のビューも同じ画面を使います。
	class StMathOperator_V : DsEditForm_V, StMathOperator_VI
	{
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		private IContainer components;
		private GroupBox groupBox1;
		private KryptonLabel descriptionLabel;
		private KryptonLabel kryptonLabel2;
		private KryptonNumericUpDown inputDataLengthUpDown;
		private KryptonButton okButton;
		private KryptonButton cancelButton;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;

		// コンストラクタです
		public StMathOperator_V()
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

		// 画面のタイトルを設定します
		public string Title
		{
			set
			{
				this.groupBox1.Text = value;
				this.Text = value;
			}
		}

		// コンポーネントの説明を設定します
		public string Description
		{
			set
			{
				this.descriptionLabel.Values.Text = value;
			}
		}

		// 入力データ数を取得または設定します
		public int InputDataLength
		{
			get
			{
				// The up-down's minimum is 1, so this is at least 1.
				return Decimal.ToInt32(this.inputDataLengthUpDown.Value);
			}
			set
			{
				this.inputDataLengthUpDown.Value = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			this.inputDataLengthUpDown.Focus();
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
			this.descriptionLabel = new KryptonLabel();
			this.kryptonLabel2 = new KryptonLabel();
			this.inputDataLengthUpDown = new KryptonNumericUpDown();
			this.okButton = new KryptonButton();
			this.cancelButton = new KryptonButton();
			this.statusStrip = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.descriptionLabel);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 160);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;

			// descriptionLabel
			this.descriptionLabel.Location = new Point(6, 25);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new Size(398, 125);
			this.descriptionLabel.TabIndex = 3;

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 184);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(91, 20);
			this.kryptonLabel2.TabIndex = 21;
			this.kryptonLabel2.Values.Text = "入力データ数 : ";

			// inputDataLengthUpDown
			this.inputDataLengthUpDown.Location = new Point(116, 182);
			this.inputDataLengthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.inputDataLengthUpDown.Name = "inputDataLengthUpDown";
			this.inputDataLengthUpDown.RightToLeft = RightToLeft.No;
			this.inputDataLengthUpDown.Size = new Size(90, 22);
			this.inputDataLengthUpDown.TabIndex = 0;
			this.inputDataLengthUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, 222);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 1;
			this.okButton.Values.Text = "OK";

			// cancelButton
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(317, 222);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Values.Text = "キャンセル";

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			this.statusStrip.Location = new Point(0, 258);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(434, 23);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 22;

			// statusLabel
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(23, 18);
			this.statusLabel.Text = "---";

			// StMathOperator_V
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, 281);
			this.Controls.Add(this.inputDataLengthUpDown);
			this.Controls.Add(this.kryptonLabel2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StMathOperator_V";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
