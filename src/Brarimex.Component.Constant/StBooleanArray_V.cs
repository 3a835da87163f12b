namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 真偽値配列定数の編集画面です。値は "1 0 1" のような文字列のまま扱います。
	/// </summary>
	internal class StBooleanArray_V : StTextValue_V, StBooleanArray_VI
	{
		// コンストラクタです
		public StBooleanArray_V()
			: base("真偽値配列", "真偽値の配列を出力します。\r\n値は 1 (真) または 0 (偽) を半角スペース区切りで入力してください。\r\n例 : 1 0 1", 95, 322)
		{
		}
	}
}
