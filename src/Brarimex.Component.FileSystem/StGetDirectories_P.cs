/*
 * Presenter for the folder-list component's dialog. On Load it copies the IncludingSubDirectory
 * setting into the view, and on Save it copies the view's value back into the component.
 */
using System.Windows.Forms;
using Brarimex.Window.Core;
using Brarimex.Window.Dialog;
using Brarimex.Design.EditForm;
using Brarimex.Utility.Log;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Component.FileSystem
{
	/// <summary>
	/// フォルダ取得コンポーネントの詳細情報画面のプレゼンター(Presenter)の実装クラスです。
	/// </summary>
	internal class StGetDirectories_P : DsEditForm_P<
			StGetDirectories_VI,
			DsGetDirectories> {

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="com"> 対応するデザインのコンポーネント。 </param>
		public StGetDirectories_P(DsGetDirectories com) : base(com) {
		}

		/// <summary>
		/// 読み込み時の初期化処理。
		/// </summary>
		public override void Load() {
			this.View.Initialize();
            this.View.IncludingSubDirectory = this.Component.IncludingSubDirectory;
		}

		/// <summary>
		/// 保存ボタンクリック時の処理。
		/// </summary>
		public override void Save() {
			// The component is changed in place here. DsGetDirectories.DoubleClick captures its
			// XML before the dialog, so the change still appears in the update message.
			this.Component.IncludingSubDirectory = this.View.IncludingSubDirectory;
		}

	}
}
