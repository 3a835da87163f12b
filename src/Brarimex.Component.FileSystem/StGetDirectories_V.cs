/*
 * Edit dialog for listing folders, where one check button decides whether subfolders are searched
 * and IncludingSubDirectory maps straight onto its Checked state.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.FileSystem
{
	/// <summary>
	/// フォルダ一覧取得コンポーネントの詳細情報画面です。
	/// </summary>
	internal class StGetDirectories_V : DsCheckEditForm_V, StGetDirectories_VI
	{
		// コンストラクタです
		public StGetDirectories_V()
			: base("フォルダ一覧取得", "フォルダ内のフォルダの一覧を取得します。\r\n「サブフォルダ」を含めると、サブフォルダ内のフォルダも取得します。", 75, "サブフォルダ : ", "含める", "含めない")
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
