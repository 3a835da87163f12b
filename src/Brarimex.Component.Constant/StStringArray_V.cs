/*
 * Makes the shared text-value dialog a multiline editor for a string array, one value per line.
 * Its constructor calls the parameterless base constructor and places the controls itself before
 * calling InitializeValue.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 文字列配列定数の編集画面です。1行が1つの値で、行は CRLF で区切られます。
	/// Enter は改行の入力に使うので、OK ボタンは既定のボタンにしません。
	/// </summary>
	internal class StStringArray_V : StTextValue_V, StStringArray_VI
	{
		// コンストラクタです
		public StStringArray_V()
		{
			// kryptonLabel2
			this.kryptonLabel2.Location = new Point(12, 101);

			// valueText
			this.valueText.AcceptsReturn = true;
			this.valueText.Location = new Point(12, 125);
			this.valueText.Multiline = true;
			this.valueText.ScrollBars = ScrollBars.Both;
			this.valueText.Size = new Size(410, 150);
			this.valueText.WordWrap = false;

			// The group box height of 75 puts the description above the box, 287 is the button top
			// and 346 the client height.
			this.InitializeValue("文字列配列", "文字列の配列を出力します。\r\n1行に1つずつ値を入力してください。", 75, 287, 346);
			this.AcceptButton = null;
		}
	}
}
