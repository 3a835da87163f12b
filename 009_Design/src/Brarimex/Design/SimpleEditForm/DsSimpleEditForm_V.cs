using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarimex.Design.EditForm;

namespace Brarimex.Design.SimpleEditForm
{
	// DsSimpleEditFormのビューです
	public class DsSimpleEditForm_V : DsEditForm_V, DsSimpleEditForm_VI
	{
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		private IContainer components;
		private GroupBox groupBox1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel descriptionLabel;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;

		// コンストラクタです
		public DsSimpleEditForm_V()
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

		// ステータス領域に表示するメッセージを設定します
		public string Message
		{
			set
			{
				statusLabel.Text = value;
			}
		}

		// 説明欄の高さを設定します; the group box and the form follow it, and the anchored buttons
		// keep their place at the bottom.
		public FormSize FormSize
		{
			set
			{
				int height = GetDescriptionHeight(value);
				this.descriptionLabel.Height = height;
				this.groupBox1.Height = height + 36;
				this.ClientSize = new Size(this.ClientSize.Width, this.groupBox1.Bottom + 12 + this.okButton.Height + 8 + this.statusStrip.Height);
			}
		}

		// タイトルを設定します
		public string Title
		{
			set
			{
				this.Text = value;
				this.groupBox1.Text = value;
			}
		}

		// 説明を設定します
		public string DescriptionLabel
		{
			set
			{
				this.descriptionLabel.Values.Text = value;
			}
		}

		// 説明欄の高さを返します
		private static int GetDescriptionHeight(FormSize size)
		{
			switch (size) {
				case FormSize.Size080:
					return 80;
				case FormSize.Medium:
					return 110;
				case FormSize.TextArea_nVariable:
					return 200;
				default:
					return 40;
			}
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
			this.descriptionLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.statusStrip = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.descriptionLabel);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 76);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;

			// descriptionLabel
			this.descriptionLabel.Location = new Point(6, 25);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new Size(369, 40);
			this.descriptionLabel.TabIndex = 3;

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			this.statusStrip.Location = new Point(0, 135);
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
			this.cancelButton.Location = new Point(317, 100);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 24;
			this.cancelButton.Values.Text = "キャンセル";

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, 100);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 23;
			this.okButton.Values.Text = "OK";

			// DsSimpleEditForm_V
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, 158);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "DsSimpleEditForm_V";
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
