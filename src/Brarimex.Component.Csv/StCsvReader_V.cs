/*
 * Declares the reader dialog's contract and reuses the writer dialog, changing only its texts. The
 * constructor rewrites the group title, description, header button caption, column-count label and
 * form name, and left-aligns the column-count box. The overridden hook recomputes the header
 * caption, giving 読み込む when checked and 読み込まない otherwise, so the initial caption set here matches
 * the unchecked state.
 */
using System.Windows.Forms;

namespace Brarimex.Component.Csv
{
	// StCsvReaderのビューのインターフェースです。
	interface StCsvReader_VI : Brarimex.Design.EditForm.DsEditForm_VI
	{
		// 文字コードを取得または設定します
		System.Text.Encoding Encoding { get; set; }

		// ヘッダの有無を取得または設定します
		bool HasHeader { get; set; }

		// 区切り文字を取得または設定します
		char Delimiter { get; set; }

		// 囲み文字を取得または設定します
		char Quote { get; set; }

		// 読み込む列数を取得または設定します
		int ColumnLength { get; set; }
	}

	// StCsvReaderのビューです。画面は StCsvWriter_V と同じで、文言だけが読み込み用です。
	class StCsvReader_V : StCsvWriter_V, StCsvReader_VI
	{
		// コンストラクタです
		public StCsvReader_V()
		{
			this.groupBox1.Text = "CSV読み込み";
			this.kryptonLabel1.Values.Text = "CSVファイルを読み込みます。\r\n「文字コード」にはファイルの文字コードを指定してください。\r\n「区切り文字」には列の区切り文字を指定してください。\r\n「囲み文字」には値の囲み文字を指定してください。\r\n「ヘッダ」にチェックすると１行目をヘッダとして読み込みます。\r\n読み込んだデータは文字列型となります。";
			this.hasHeaderCheckButton.Values.Text = "読み込まない";
			this.columnLengthUpDown.TextAlign = HorizontalAlignment.Left;
			this.kryptonLabel4.Values.Text = "読み込み列数 : ";
			this.Name = "StCsvReader_V";
			this.Text = "CSV読み込み";
		}

		// ヘッダチェックボタンのテキストを更新します
		protected override void UpdateHasHeaderCheckButtonText()
		{
			this.hasHeaderCheckButton.Text = this.hasHeaderCheckButton.Checked ? "読み込む" : "読み込まない";
		}
	}
}
