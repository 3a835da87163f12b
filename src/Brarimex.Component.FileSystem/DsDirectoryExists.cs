/*
 * Defines a design component that maps a list of folder paths to a list of booleans, one per path,
 * telling whether that folder exists. GetTask wraps the check in a function task that reads from
 * the input data store and writes to the output data store. DoubleClick only shows the simple edit
 * form with the name and description.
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
	/// フォルダ有無コンポーネントのデザインです。
	/// </summary>
	public class DsDirectoryExists : DsSimpleComponent_1_1 {
		/// <summary>ロガーです。</summary>
		private static readonly Logger Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// コンポーネント名を取得します。
		/// </summary>
		public override string TypeName {
			get {
				return "フォルダ有無";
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
				return "フォルダが存在するかどうかを確認します。\r\nフォルダパスは絶対パスで指定してください。\r\n例 : \r\nC:\\abc";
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
			// All paths are validated before any existence check runs. A single relative path
			// anywhere in the list throws, and no output list is produced at all.
			Func<List<string>, List<bool>> func = x => {
				x.ForEach(y => {
					if (!Path.IsPathRooted(y)) {
						throw new ArgumentException("フォルダパスは絶対パスを指定してください。フォルダパス : " + y);
					}
				});
				// The output keeps the input's order and length. For example, [C:\abc, C:\xyz]
				// gives [true, false] when only C:\abc exists. A path naming a file also gives
				// false.
				return x.Select(y => Directory.Exists(y)).ToList();
			};
			return new TsFuncTask_1_1__N_N<string, bool>(this.DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, func);
		}
	}
}
