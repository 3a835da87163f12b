/*
 * Shows one check button for the Boolean constant's value, and Value reads and writes that
 * button's Checked state directly with no conversion.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Constant
{
	/// <summary>
	/// 真偽値定数の編集画面です。
	/// </summary>
	internal class StBoolean_V : DsCheckEditForm_V, StBoolean_VI
	{
		// コンストラクタです
		public StBoolean_V()
			: base("真偽値", "真偽値の定数を出力します。", 55, "値 : ", "True", "False")
		{
		}

		// 値を取得または設定します
		public bool Value
		{
			get
			{
				return this.Checked;
			}
			set
			{
				this.Checked = value;
			}
		}
	}
}
