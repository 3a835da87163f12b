/*
 * Joins two lists of paths pair by pair, combining the nth path of the first list with the nth
 * path of the second. The task lambda rejects lists of different lengths, then zips them and
 * applies Path.Combine to each pair. DoubleClick only shows a description form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarimex.Core.Data.Value;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.DefinitionInfo;
using Brarimex.Design.SimpleEditForm;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Func;
using Brarimex.Utility.Log;
using System.IO;

namespace Brarimex.Component.FileSystem
{
	public class DsPathCombine : DsSimpleComponent_2_1
	{
		private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public override string TypeName
		{
			get { return "パス連結"; }
		}

		public override int DefaultWidth
		{
			get { return 96; }
		}

		internal string Description
		{
			get { return "2つのパスを1つのパスに結合します。\r\n例 : \r\n入力1  : C:\\abc\r\n入力2  : def.txt\r\n出力 : C:\\abc\\def.txt"; }
		}

		public override Core.Message.BaseMessage DoubleClick()
		{
			using (var form = new DsSimpleEditForm_P(this))
			{
				form.Show(FormSize.Medium, TypeName, Description);
			}

			return null;
		}

		protected override void Initialize_2_1() { }

		protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid0,
										  TsDataStoreGuid inputDataStoreGuid1, TsDataStoreGuid outputDataStoreGuid)
		{
			Func<List<string>, List<string>, List<string>> process = (p0, p1) =>
				{
					// The length check runs before zipping because Zip stops at the shorter list
					// and would otherwise drop the unmatched paths without an error.
					if (p0.Count != p1.Count)
					{
						throw new TsInputDataInvalidLengthException(this.DefinitionPath, "パス1のデータ長とパス2のデータ長が異なります。");
					}
					// Path.Combine returns the second path alone when that path is rooted. For
					// example, C:\abc with def.txt gives C:\abc\def.txt, but C:\abc with D:\x
					// gives D:\x.
					return p0.Zip(p1, Tuple.Create).Select(x => Path.Combine(x.Item1, x.Item2)).ToList();
				};
			return new TsFuncTask_2_1__NN_N<string, string, string>(this.DefinitionPath, inputDataStoreGuid0,
																	inputDataStoreGuid1, outputDataStoreGuid, process);
		}
	}
}
