namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 実数定数の編集画面です。値は文字列のまま扱い、チェックはプレゼンターが行います。
	/// </summary>
	internal class StFloat_V : StTextValue_V, StFloat_VI
	{
		// コンストラクタです
		public StFloat_V()
			: base("実数", "実数の定数を出力します。\r\n「値」に実数を入力してください。", 75, 322)
		{
		}
	}
}
