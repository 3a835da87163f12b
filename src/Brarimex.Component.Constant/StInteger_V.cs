namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 整数定数の編集画面です。値は文字列のまま扱い、チェックはプレゼンターが行います。
	/// </summary>
	internal class StInteger_V : StTextValue_V, StInteger_VI
	{
		// コンストラクタです
		public StInteger_V()
			: base("整数", "整数の定数を出力します。\r\n「値」に整数を入力してください。", 75, 322)
		{
		}
	}
}
