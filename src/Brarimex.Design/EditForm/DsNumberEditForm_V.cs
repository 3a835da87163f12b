/*
 * Dialog view for one whole number of at least 1: a numeric field and its label sit under a
 * 100-high description box. DsEditDialog_V lays out the rest, with the buttons at 166 and a
 * 225-high client area. Subclasses use Number to read and write the value, and Initialize puts the
 * focus in the field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Brarimex.Design.EditForm
{
	// 1以上の数を1つ入力する編集画面のビューです。DEMUX、MUX、出力の画面が使います。
	internal class DsNumberEditForm_V : DsEditDialog_V
	{
		private KryptonNumericUpDown numberUpDown = new KryptonNumericUpDown();
		private KryptonLabel kryptonLabel2 = new KryptonLabel();

		// タイトル、説明、入力欄のラベルを受け取って画面部品を初期化します
		protected DsNumberEditForm_V(string title, string description, string numberLabel)
		{
			// numberUpDown
			this.numberUpDown.Location = new Point(116, 124);
			this.numberUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numberUpDown.Name = "numberUpDown";
			this.numberUpDown.Size = new Size(90, 22);
			this.numberUpDown.TabIndex = 22;
			this.numberUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 126);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(78, 20);
			this.kryptonLabel2.TabIndex = 25;
			this.kryptonLabel2.Values.Text = numberLabel;

			this.InitializeDialog(title, description, 100, 166, 225, this.numberUpDown, this.kryptonLabel2);
		}

		// 入力された数を取得または設定します
		protected int Number
		{
			get
			{
				// ToInt32 drops any fraction toward zero.
				return Decimal.ToInt32(this.numberUpDown.Value);
			}
			set
			{
				// Must be at least 1, the Minimum set in the constructor.
				this.numberUpDown.Value = value;
			}
		}

		// 初期化時の処理を行います
		public override void Initialize()
		{
			this.numberUpDown.Focus();
		}
	}
}
