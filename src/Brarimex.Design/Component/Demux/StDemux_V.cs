/*
 * Edit dialog view for the demux: a number form whose help text asks for the output port count,
 * which must equal the element count of the incoming list.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Design.Component.Demux
{
	// DsDemuxのビューのインターフェースです。
	interface IOutputLengthEditForm : DsEditForm_VI
	{
		// 出力数を取得または設定します
		int OutputDataLength { get; set; }
	}

	// DsDemuxのビューです
	class StDemux_V : DsNumberEditForm_V, IOutputLengthEditForm
	{
		// コンストラクタです
		public StDemux_V()
			: base("DEMUX", "リストのリストを受け取り、要素のリストを出力ポートへ順に出力します。\r\n「出力数」には出力ポートの数を指定してください。\r\n入力の要素数と出力数は同じである必要があります。", "出力数 : ")
		{
		}

		// 出力数を取得または設定します
		public int OutputDataLength
		{
			get
			{
				// The count is held only in the base form's Number field.
				return this.Number;
			}
			set
			{
				this.Number = value;
			}
		}
	}
}
