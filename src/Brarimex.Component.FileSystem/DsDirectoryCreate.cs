/*
 * Defines a design component that takes a list of folder paths and creates each folder that does
 * not exist yet. It produces no output list. DoubleClick shows the simple edit form with the
 * component name and description text. GetTask wraps a per-list action in a function task, bound
 * to the component's definition path and input data store.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Brarimex.Utility.Log;
using Brarimex.Design;
using Brarimex.Design.Message;
using Brarimex.Design.Component;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.SimpleEditForm;
using Brarimex.Core.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Value;
using Brarimex.Task.Func;
using Brarimex.Task.ExceptionEx;
using Brarimex.Window.Core;

namespace Brarimex.Component.FileSystem {
	/// <summary>
	/// フォルダ作成コンポーネントのデザインです。
	/// </summary>
	public class DsDirectoryCreate : DsSimpleComponent_1_0 {
		/// <summary>ロガーです。</summary>
		private static readonly Logger Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// コンポーネント名を取得します。
		/// </summary>
		public override string TypeName {
			get {
				return "フォルダ作成";
			}
		}

		/// <summary>
		/// デフォルトの横幅を取得します。
		/// </summary>
		public override int DefaultWidth {
			get {
				return 108;
			}
		}

		/// <summary>
		/// 説明を取得します。
		/// </summary>
		internal string Description {
			get {
				return "フォルダを作成します。\r\nフォルダパスは絶対パスで指定してください。\r\n例 : \r\nC:\\abc";
			}
		}

		/// <summary>
		/// ダブルクリック時の処理です。
		/// </summary>
		public override BaseMessage DoubleClick() {
			using (var form = new DsSimpleEditForm_P(this)) {
				form.Show(FormSize.Size080, this.TypeName, this.Description);
			}
			// No message is returned after the form closes, so double-clicking never reports a
			// change to the component.
			return null;
		}

		/// <summary>
		/// コンポーネントを初期化します。
		/// </summary>
		protected override void Initialize_1_0() {
		}

		/// <summary>
		/// タスクを取得します。
		/// </summary>
		/// <param name="inputDataStoreGuid">入力データストアGUID</param>
		protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid) {
			// Each path is checked just before its folder is made. A relative path later in the
			// list therefore throws partway through, and folders already created for earlier paths
			// stay in place.
			Action<List<string>> func = x => {
				x.ForEach(y => {
					if (!Path.IsPathRooted(y)) {
						throw new ArgumentException("フォルダパスは絶対パスを指定してください。フォルダパス : " + y);
					}

					// Existing folders are skipped. Directory.CreateDirectory also makes any
					// missing parent folders, so C:\abc\def is created even when C:\abc is absent.
					if (!Directory.Exists(y)) {
						Directory.CreateDirectory(y);
					}
				});
			};
			return new TsFuncTask_1_0__N__<string>(this.DefinitionPath, inputDataStoreGuid, func);
		}
	}
}
