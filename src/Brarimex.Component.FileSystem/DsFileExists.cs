/*
 * Defines a design component that maps a list of file paths to a list of booleans, one per path,
 * telling whether that file exists. GetTask wraps the check in a function task reading the input
 * data store and writing the output data store. DoubleClick only shows the simple edit form with
 * the name and description.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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
	/// ファイル有無コンポーネントのデザインです。
	/// </summary>
	public class DsFileExists : DsSimpleComponent_1_1 {
		/// <summary>ロガーです。</summary>
		private static readonly Logger Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// コンポーネント名を取得します。
		/// </summary>
		public override string TypeName {
			get {
				return "ファイル有無";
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
				return "ファイルが存在するかどうかを確認します。\r\nファイルパスは絶対パスで指定してください。\r\n例 : \r\nC:\\abc\\def.txt";
			}
		}

		/// <summary>
		/// ダブルクリック時の処理です。
		/// </summary>
		public override BaseMessage DoubleClick() {
			using (var form = new DsSimpleEditForm_P(this)) {
				form.Show(FormSize.Size080, this.TypeName, this.Description);
			}
			// Returning null means no update message is produced by double-clicking.
			return null;
		}

		/// <summary>
		/// コンポーネントを初期化します。
		/// </summary>
		protected override void Initialize_1_1() {
		}

		/// <summary>
		/// タスクを取得します。
		/// </summary>
		/// <param name="inputDataStoreGuid">入力データストアGUID</param>
		/// <param name="outputDataStoreGuid">出力データストアGUID</param>
		protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid) {
			// Every path is validated first. One relative path anywhere in the list throws before
			// any file is checked, so no partial output is produced.
			Func<List<string>, List<bool>> func = x => {
				x.ForEach(y => {
					if (!Path.IsPathRooted(y)) {
						throw new ArgumentException("ファイルパスは絶対パスを指定してください。ファイルパス : " + y);
					}
				});
				// Order and length follow the input. For example, [C:\abc\def.txt, C:\abc] gives
				// [true, false] when def.txt exists, because File.Exists is false for a folder
				// path.
				return x.Select(y => File.Exists(y)).ToList();
			};
			return new TsFuncTask_1_1__N_N<string, bool>(this.DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, func);
		}
	}
}
