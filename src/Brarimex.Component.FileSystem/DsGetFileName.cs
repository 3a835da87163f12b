/*
 * Defines a design component that maps a list of paths to their last segment, the file name with
 * extension, using Path.GetFileName. GetTask wraps this mapping in a function task between the
 * input and output data stores. DoubleClick only shows the simple edit form with the component
 * name and description.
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
	/// ファイル名取得コンポーネントのデザインです。
	/// </summary>
	public class DsGetFileName : DsSimpleComponent_1_1 {
		/// <summary>ロガーです。</summary>
		private static readonly Logger Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// コンポーネント名を取得します。
		/// </summary>
		public override string TypeName {
			get {
				return "ファイル名取得";
			}
		}

		/// <summary>
		/// デフォルトの横幅を取得します。
		/// </summary>
		public override int DefaultWidth {
			get {
				return 120;
			}
		}

		/// <summary>
		/// 説明を取得します。
		/// </summary>
		internal string Description {
			get {
				return "ファイルパスからファイル名を取得します。\r\n例 : \r\n入力 : C:\\abc\\def.txt\r\n出力 : def.txt";
			}
		}

		/// <summary>
		/// ダブルクリック時の処理です。
		/// </summary>
		public override BaseMessage DoubleClick() {
			using (var form = new DsSimpleEditForm_P(this)) {
				form.Show(FormSize.Size080, this.TypeName, this.Description);
			}
			// Returning null means no update message comes from double-clicking.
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
			Func<List<string>, List<string>> func = x => {
				// A null entry is turned into an empty string, so it yields an empty name rather
				// than null. A path ending in a separator, such as C:\abc\, also yields an empty
				// string. Output order matches input, for example C:\abc\def.txt gives def.txt.
				return x.Select(y => Path.GetFileName(y ?? "")).ToList();
			};
			return new TsFuncTask_1_1__N_N<string, string>(this.DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, func);
		}
	}
}
