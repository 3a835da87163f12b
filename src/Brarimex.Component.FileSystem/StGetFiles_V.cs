/*
 * Edit dialog for listing files: one check button chooses whether subfolders are searched, and
 * IncludingSubDirectory reads and writes its Checked state.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.FileSystem
{
	/// <summary>
	/// ファイル一覧取得コンポーネントの詳細情報画面です。
	/// </summary>
	internal class StGetFiles_V : DsCheckEditForm_V, StGetFiles_VI
	{
		// コンストラクタです
		public StGetFiles_V()
			: base("ファイル一覧取得", "フォルダ内のファイルの一覧を取得します。\r\n「サブフォルダ」を含めると、サブフォルダ内のファイルも取得します。", 75, "サブフォルダ : ", "含める", "含めない")
		{
		}

		// サブフォルダを含めるかどうかを取得または設定します
		public bool IncludingSubDirectory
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
