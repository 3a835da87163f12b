namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 文字列定数の編集画面です。
	/// </summary>
	internal class StString_V : StTextValue_V, StString_VI
	{
		// コンストラクタです
		public StString_V()
			: base("文字列", "文字列の定数を出力します。\r\n「値」に文字列を入力してください。", 75, 342)
		{
		}
	}
}
