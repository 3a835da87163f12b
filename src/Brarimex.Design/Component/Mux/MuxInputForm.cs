/*
 * Edit dialog view for the mux: a number form whose one field is the input port count, read and
 * written through InputDataLength on the base form's Number.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Design.Component.Mux
{
	// DsMuxのビューのインターフェースです。
	interface IInputLengthEditForm : DsEditForm_VI
	{
		// 入力数を取得または設定します
		int InputDataLength { get; set; }
	}

	// DsMuxのビューです
	class MuxInputForm : DsNumberEditForm_V, IInputLengthEditForm
	{
		// コンストラクタです
		public MuxInputForm()
			: base("MUX", "入力ポートのリストをまとめて、リストのリストとして出力します。\r\n「入力数」には入力ポートの数を指定してください。", "入力数 : ")
		{
		}

		// 入力数を取得または設定します
		public int InputDataLength
		{
			get
			{
				return this.Number;
			}
			set
			{
				this.Number = value;
			}
		}
	}
}
