/*
 * Shared layout of the component edit dialogs: a captioned description box on top, each dialog's
 * own fields, OK and Cancel at the bottom right and a red status line. A subclass builds its
 * fields, then passes them and three heights to InitializeDialog from its constructor. A presenter
 * wires behaviour afterwards through the OkButton_Click and CancelButton_Click setters, and shows
 * feedback through Message and Title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Brarimex.Design.EditForm
{
	// 説明欄、ＯＫ・キャンセルボタン、ステータス領域を持つ編集画面のビューです。
	// 各画面は自分の入力欄を作ってから InitializeDialog で並べます。
	public class DsEditDialog_V : DsEditForm_V
	{
		private EventHandler okButton_Click;
		private EventHandler cancelButton_Click;

		protected IContainer components = new System.ComponentModel.Container();
		protected GroupBox groupBox1 = new GroupBox();
		protected KryptonLabel descriptionLabel = new KryptonLabel();
		protected KryptonButton okButton = new KryptonButton();
		private KryptonButton cancelButton = new KryptonButton();
		protected StatusStrip statusStrip = new StatusStrip();
		private ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

		// ＯＫボタンを押した時のイベントを設定します
		public Action OkButton_Click
		{
			set
			{
				// Unhooks the wrapper set last time before hooking the new one, so assigning again
				// replaces the action instead of running both. On first use the field is null and
				// the removal does nothing.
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

		// リソースをクリーンアップします
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 画面部品を配置します。説明欄の枠の高さ、ボタンの上端、画面の高さを受け取ります。
		// fields は各画面の入力欄で、この順にフォームへ加えます。
		protected void InitializeDialog(string title, string description, int groupBoxHeight, int buttonTop, int clientHeight, params Control[] fields)
		{
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();

			// groupBox1
			this.groupBox1.Controls.Add(this.descriptionLabel);
			this.groupBox1.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			// The box is 410 wide from x 12, which leaves 12-pixel margins in the 434-wide client
			// area set below. The description label inside starts 25 down and ends 10 above the
			// box's bottom, since its height is groupBoxHeight minus 35.
			this.groupBox1.Size = new Size(410, groupBoxHeight);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;

			// descriptionLabel
			this.descriptionLabel.Location = new Point(6, 25);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new Size(398, groupBoxHeight - 35);
			this.descriptionLabel.TabIndex = 3;
			this.descriptionLabel.Values.Text = description;

			// okButton
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(203, buttonTop);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(105, 28);
			this.okButton.TabIndex = 23;
			this.okButton.Values.Text = "OK";

			// cancelButton
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// With the form's CancelButton set below, Esc presses this button. Its DialogResult of
			// Cancel also closes a modal form even when no handler is set.
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(317, buttonTop);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(105, 28);
			this.cancelButton.TabIndex = 24;
			this.cancelButton.Values.Text = "キャンセル";

			// statusStrip
			this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
			// The strip's 23-pixel height is taken off clientHeight, so callers give clientHeight
			// with the strip included.
			this.statusStrip.Location = new Point(0, clientHeight - 23);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(434, 23);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 22;

			// statusLabel
			this.statusLabel.ForeColor = Color.Red;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(23, 18);
			this.statusLabel.Text = "---";

			// the form
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new SizeF(7F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(434, clientHeight);
			// The fields are added first, ahead of the buttons, strip and box. When no fields are
			// given the array is empty and nothing is added.
			this.Controls.AddRange(fields);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = this.GetType().Name;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Title = title;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
