/*
 * Defines the folder-list component, whose one setting, IncludingSubDirectory, decides whether
 * sub-folders are listed recursively. The setting is read from saved XML in Initialize, from a
 * key/value list in SetParameter, and written back by DataToXElement, all under the tag name held
 * in Property. DoubleClick opens a presenter/view dialog and, on OK, returns an update message
 * holding the XML from before and after editing. GetTask copies the current setting into a new
 * TsGetDirectories task.
 */
using System.Xml.Linq;
using System.Collections.Generic;

using Brarimex.Utility.Log;
using Brarimex.Utility.Cast;
using Brarimex.Design;
using Brarimex.Design.Editor;
using Brarimex.Design.Message;
using Brarimex.Design.Component;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.EditForm;
using Brarimex.Design.Common;
using Brarimex.Core.Message;
using Brarimex.Core.Event;
using Brarimex.Window;
using Brarimex.Window.Core;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Message;
using Brarimex.Task.Event;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Variable;
using Brarimex.Task.Value;

namespace Brarimex.Component.FileSystem {
	/// <summary>
	/// フォルダ一覧取得コンポーネントのデザインです。
	/// </summary>
	public class DsGetDirectories : DsSimpleComponent_1_1 {
		/// <summary>ロガーです。</summary>
		private static readonly Logger Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#region プロパティ

		/// <summary>
		/// コンポーネント名を取得します。
		/// </summary>
		public override string TypeName {
			get {
				return "フォルダ一覧取得";
			}
		}

		/// <summary>
		/// デフォルトの横幅を取得します。
		/// </summary>
		public override int DefaultWidth {
            get {
				return 132;
			}
        }

		/// <summary>
		/// 再帰的にフォルダを取得するかどうか。
		/// </summary>
		internal bool IncludingSubDirectory { get; set; }
		#endregion

		/// <summary>
		/// コンポーネントを初期化します。
		/// </summary>
		/// <param name="data">データ</param>
		public override void Initialize(IEnumerable<XElement> data) {
			foreach (var xElement in data) {
				if (xElement.Name == Property.IncludingSubDirectory) {
					// Elements with any other name are ignored, so when the tag is missing the
					// property keeps the value it already had.
					this.IncludingSubDirectory = CastUtils.ToBoolean(xElement.Value, x => false);
				}
			}
		}

		/// <summary>
		/// ダブルクリック時の処理です。
		/// </summary>
		public override BaseMessage DoubleClick() {
			// The XML is captured before the dialog opens, because the presenter's Save writes
			// straight into this component and the earlier state would otherwise be lost.
			var before = this.GetXElement();
			var result = this.ShowDialog();
			// Any result other than OK returns null, so no update message is sent for a cancelled
			// dialog.
			if (result != FormResult.OK) {
				// キャンセルなら終了
				return null;
			}
			return new UpdateComponentMessage(before, this.GetXElement());
		}

		/// <summary>
		/// パラメータをセットします。
		/// </summary>
		/// <param name="paramList">パラメータリスト</param>
		public override void SetParameter(IDictionary<string, string> paramList) {
			foreach (var param in paramList) {
				if (param.Key == Property.IncludingSubDirectory) {
					// As in Initialize, only the matching key is read and any other keys are
					// skipped.
					this.IncludingSubDirectory = CastUtils.ToBoolean(param.Value, x => false);
				}
			}
		}

		/// <summary>
		/// データのXElementリストへの変換
		/// </summary>
		/// <returns>データをXElementに変換したもの</returns>
		public override IEnumerable<XElement> DataToXElement() {
			// The bool is written as element text, for example
			// <IncludingSubDirectory>true</IncludingSubDirectory>. Initialize and SetParameter
			// read it back by the same name.
			return new List<XElement>() {
				new XElement(Property.IncludingSubDirectory, this.IncludingSubDirectory)
			};
		}

		/// <summary>
		/// プロパティのXMLタグ名
		/// </summary>
		private struct Property {
			/// <summary>
			/// 再帰的にディレクトリを取得するかどうか。
			/// </summary>
			internal const string IncludingSubDirectory = "IncludingSubDirectory";
		}

		/// <summary>
		/// コンポーネントを初期化します。
		/// </summary>
		protected override void Initialize_1_1() {
		}

		/// <summary>
		/// ダイアログを表示し、結果を取得します。
		/// </summary>
		/// <returns>ダイアログの処理の結果<c>FormResult</c></returns>
		protected virtual FormResult ShowDialog() {
			// The presenter gets the view before ShowDialog, so it is wired up when the dialog
			// loads. The result is read while the view still exists, and both are disposed once
			// the dialog returns.
			using (var presenter = new StGetDirectories_P(this)) {
				using (var view = new StGetDirectories_V()) {
					presenter.View = view;
					view.ShowDialog();
					return view.Result;
				}
			}
		}

		/// <summary>
		/// タスクを取得します。
		/// </summary>
		/// <param name="inputDataStoreGuid">入力データストアGUID</param>
		/// <param name="outputDataStoreGuid">出力データストアGUID</param>
		protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid) {
			// The setting is passed by value, so editing the component later does not change a
			// task that has already been built.
			return new TsGetDirectories(this.DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, this.IncludingSubDirectory);
		}
	}
}
