namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 文字列定数(NativeString)の編集画面です。
	/// </summary>
	internal class StNativeString_V : StTextValue_V, StNativeString_VI
	{
		// コンストラクタです
		public StNativeString_V()
			: base("NativeString", "文字列の定数をそのまま出力します。\r\n「値」に文字列を入力してください。", 75, 342)
		{
		}
	}
}
