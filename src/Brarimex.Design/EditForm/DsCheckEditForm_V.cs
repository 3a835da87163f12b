/*
 * Dialog view for one on/off value: a label and a Krypton check button sit under the description
 * box, placed relative to groupBoxHeight, and the shared layout of DsEditDialog_V adds the OK,
 * Cancel and status parts. A subclass reads and writes the value through Checked. Initialize then
 * ties the button's text to its state, so the button shows checkedText when on and uncheckedText
 * when off.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Brarimex.Design.EditForm
{
	// オン・オフを1つ選ぶ編集画面のビューです。チェックボタンのテキストは状態に合わせて変わります。
	public class DsCheckEditForm_V : DsEditDialog_V
	{
		private KryptonLabel kryptonLabel2 = new KryptonLabel();
		private KryptonCheckButton valueCheckButton = new KryptonCheckButton();

		// オンの時のテキスト
		private string checkedText;

		// オフの時のテキスト
		private string uncheckedText;

		// タイトル、説明、説明欄の枠の高さ、チェックボタンのラベルとオン・オフのテキストを受け取って
		// 画面部品を初期化します
		protected DsCheckEditForm_V(string title, string description, int groupBoxHeight, string valueLabel, string checkedText, string uncheckedText)
		{
			this.checkedText = checkedText;
			this.uncheckedText = uncheckedText;

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, groupBoxHeight + 32);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(98, 20);
			this.kryptonLabel2.TabIndex = 21;
			this.kryptonLabel2.Values.Text = valueLabel;

			// valueCheckButton
			this.valueCheckButton.Location = new Point(116, groupBoxHeight + 28);
			this.valueCheckButton.Name = "valueCheckButton";
			this.valueCheckButton.Size = new Size(105, 28);
			this.valueCheckButton.TabIndex = 0;
			// Starts with uncheckedText because a new check button is off; Initialize sets the
			// right text if Checked was set to true before it ran.
			this.valueCheckButton.Values.Text = uncheckedText;

			// The OK and Cancel buttons go 74 below groupBoxHeight and the form bottom 133 below
			// it. For example, groupBoxHeight 100 puts the value row at 128, OK and Cancel at 174
			// and the status strip at 210 of a 233-high client area.
			this.InitializeDialog(title, description, groupBoxHeight, groupBoxHeight + 74, groupBoxHeight + 133, this.valueCheckButton, this.kryptonLabel2);
			this.MinimizeBox = false;
		}

		// チェックボタンの状態を取得または設定します
		protected bool Checked
		{
			get
			{
				return this.valueCheckButton.Checked;
			}
			set
			{
				this.valueCheckButton.Checked = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			this.valueCheckButton.Focus();
			// Set the text once to match the current checked state, then keep it in sync on every
			// change, including a value the presenter sets after this call.
			this.UpdateValueCheckButtonText();
			this.valueCheckButton.CheckedChanged += (sender, e) => this.UpdateValueCheckButtonText();
		}

		// チェックボタンのテキストを更新します
		private void UpdateValueCheckButtonText()
		{
			this.valueCheckButton.Text = this.valueCheckButton.Checked ? this.checkedText : this.uncheckedText;
		}
	}
}
