/*
 * Declares the view contract for operator blocks whose only setting is the number of inputs, and a
 * dialog with one numeric box for it, which the logical and aggregate views inherit without
 * change. The constructor places the label and box, then calls InitializeDialog with a null title
 * and description, so those come from the inherited Title setter and the Description setter.
 */
using System;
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
	class StMathOperator_V : DsEditDialog_V, StMathOperator_VI
	{
		private KryptonLabel kryptonLabel2 = new KryptonLabel();
		private KryptonNumericUpDown inputDataLengthUpDown = new KryptonNumericUpDown();

		// コンストラクタです
		public StMathOperator_V()
		{
			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 184);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.RightToLeft = RightToLeft.No;
			this.kryptonLabel2.Size = new Size(91, 20);
			this.kryptonLabel2.TabIndex = 21;
			this.kryptonLabel2.Values.Text = "入力データ数 : ";

			// inputDataLengthUpDown
			this.inputDataLengthUpDown.Location = new Point(116, 182);
			// The int array form of the decimal constructor with low bits 1 gives 1, so the count
			// can't go below one input.
			this.inputDataLengthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.inputDataLengthUpDown.Name = "inputDataLengthUpDown";
			this.inputDataLengthUpDown.RightToLeft = RightToLeft.No;
			this.inputDataLengthUpDown.Size = new Size(90, 22);
			this.inputDataLengthUpDown.TabIndex = 0;
			// Starts at the minimum of 1 until a value is assigned through InputDataLength.
			this.inputDataLengthUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

			this.InitializeDialog(null, null, 160, 222, 281, this.inputDataLengthUpDown, this.kryptonLabel2);
			this.MinimizeBox = false;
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
				// Decimal.ToInt32 drops any fractional part, rounding toward zero.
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
			// Puts the cursor in the count box when the dialog opens.
			this.inputDataLengthUpDown.Focus();
		}
	}
}
