/*
 * Turns a list of file paths into a list of their sizes in bytes. GetTask wraps a lambda in a
 * list-to-list task. The lambda first checks every path, so one relative or missing path fails the
 * whole batch before any size is read, and only then maps each path to its length. DoubleClick
 * shows a description form and returns no message.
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
	public class DsGetFileSize : DsSimpleComponent_1_1
	{
		private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public override string TypeName
		{
			get { return "ファイルサイズ取得"; }
		}

		public override int DefaultWidth
		{
			get { return 144; }
		}

		internal string Description
		{
			get { return "ファイルサイズを取得します。\r\n2ギガバイト以上のファイルサイズは取得出来ません。\r\nファイルパスは絶対パスで指定してください。\r\n例 : \r\nC:\\abc\\def.txt"; }
		}

		public override Core.Message.BaseMessage DoubleClick()
		{
			using (var form = new DsSimpleEditForm_P(this))
			{
				form.Show(FormSize.Medium, TypeName, Description);
			}
			return null;
		}

		protected override void Initialize_1_1() { }

		protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid)
		{
			Func<List<string>, List<int>> process = x =>
			                                        	{
			                                        		x.ForEach(y =>
			                                        		          	{
			                                        		          		// A path such as C:\abc\def.txt passes this check,
			                                        		          		// while abc\def.txt throws instead of being resolved
			                                        		          		// against the current directory.
			                                        		          		if (Path.IsPathRooted(y) == false)
			                                        		          		{
			                                        		          			throw new ArgumentException("ファイルパスは絶対パスを指定してください。ファイルパス : " + y);
			                                        		          		}
			                                        		          		if (File.Exists(y) == false)
			                                        		          		{
			                                        		          			throw new ArgumentException("ファイルが存在しません。ファイルパス : " + y);
			                                        		          		}
			                                        		          	});
			                                        		// Convert.ToInt32 throws OverflowException for a
			                                        		// file of 2^31 bytes or more (a 3 GB file, for
			                                        		// example), which is the 2 GB limit the description
			                                        		// states.
			                                        		return x.Select(y => Convert.ToInt32(new FileInfo(y).Length)).ToList();
			                                        	};
			return new TsFuncTask_1_1__N_N<string, int>(this.DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, process);
		}
	}
}
