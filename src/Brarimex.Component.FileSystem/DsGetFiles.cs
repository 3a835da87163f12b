/*
 * Lists the files under each input folder path, with one flag that decides whether subfolders are
 * searched too. Initialize reads the flag from saved XML, SetParameter reads it from a name/value
 * map, and DataToXElement writes it back under the same element name. DoubleClick opens the edit
 * dialog and, only when the dialog returns OK, reports the old and new XML in an
 * UpdateComponentMessage. GetTask passes the current flag by value to TsGetFiles, so changes made
 * after the task is created do not reach it.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Component.FileSystem;
using Brarimex.Core.Conversion;
using Brarimex.Core.Data;
using Brarimex.Core.Data.Value;
using Brarimex.Core.Message;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.DefinitionInfo;
using Brarimex.Design.EditForm;
using Brarimex.Design.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Conversion;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Func;
using Brarimex.Task.StorePool;
using Brarimex.Task.Value;
using Brarimex.Utility.Cast;
using Brarimex.Utility.Log;
using Brarimex.Window.Core;

namespace Brarimex.Component.FileSystem
{
	public class DsGetFiles : DsSimpleComponent_1_1
	{
		private struct Property
		{
			internal const string IncludingSubDirectory = "IncludingSubDirectory";
		}

		private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public override string TypeName
		{
			get { return "ファイル一覧取得"; }
		}

		public override int DefaultWidth
		{
			get { return 132; }
		}

		internal bool IncludingSubDirectory { get; set; }

		public override void Initialize(IEnumerable<XElement> data)
		{
			foreach (XElement element in data)
			{
				if (element.Name == Property.IncludingSubDirectory)
				{
					// Elements with any other name are ignored, so a missing element leaves the
					// property at its current value.
					IncludingSubDirectory = element.Value.ToBoolean(x => false);
				}
			}
		}

		public override BaseMessage DoubleClick()
		{
			// The snapshot is taken before the dialog opens, because the presenter's Save writes
			// IncludingSubDirectory straight into this component and the earlier state would
			// otherwise be lost.
			XElement beforeElement = GetXElement();

			FormResult formResult = ShowDialog();

			// Any result other than OK, including cancel, returns null, so no update message is
			// raised.
			if (formResult != FormResult.OK)
			{
				return null;
			}
			else
			{
				return new UpdateComponentMessage(beforeElement, GetXElement());
			}
		}

		public override void SetParameter(IDictionary<string, string> paramList)
		{
			foreach (var param in paramList)
			{
				if (param.Key == Property.IncludingSubDirectory)
				{
					IncludingSubDirectory = param.Value.ToBoolean(x => false);
				}
			}
		}

		public override IEnumerable<XElement> DataToXElement()
		{
			return new List<XElement>()
			       	{
			       		new XElement(Property.IncludingSubDirectory, IncludingSubDirectory),
			       	};
		}

		protected override void Initialize_1_1() { }

		protected virtual FormResult ShowDialog()
		{
			using (var presenter = new StGetFiles_P(this))
			{
				using (var view = new StGetFiles_V())
				{
					// The view is attached before ShowDialog so the presenter can move the flag
					// between the component and the view while the dialog is open. The result is
					// read before both objects are disposed.
					presenter.View = view;
					view.ShowDialog();
					return view.Result;
				}
			}
		}

		protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid)
		{
			return new TsGetFiles(this.DefinitionPath, inputDataStoreGuid, outputDataStoreGuid, IncludingSubDirectory);
		}
	}
}
