/*
 * Edit dialog view for an output node: a number form whose one field is the 1-based subsystem
 * output port number the node feeds, exposed as PortNumber.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Design.Component.Output
{
	// DsOutputのビューのインターフェースです。
	interface IPortIndexEditForm : DsEditForm_VI
	{
		// ポート番号を取得または設定します
		int PortNumber { get; set; }
	}

	// DsOutputのビューです
	class StOutput_V : DsNumberEditForm_V, IPortIndexEditForm
	{
		// コンストラクタです
		public StOutput_V()
			: base("出力", "サブシステムの出力ポートへデータを出力します。\r\n「ポート番号」には出力先のポートの番号（1から）を指定してください。", "ポート番号 : ")
		{
		}

		// ポート番号を取得または設定します
		public int PortNumber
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
