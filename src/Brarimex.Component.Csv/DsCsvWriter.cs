/*
 * Design-time component that writes CSV. It keeps the encoding, header flag, delimiter, quote and
 * column count, loads them from XML elements or a parameter dictionary, and saves them back as
 * XML. Its input ports are laid out as the file path at index 0, an optional header port at index
 * 1, then one unnamed port per data column. After the settings dialog returns OK, DoubleClick
 * compares the old and new header flag and column count, then emits port insert and remove
 * messages plus a component update message. GetTask hands the current settings, with a fixed
 * backslash escape, to the runtime writer task.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using Brarimex.Design.Component;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Utility;
using Brarimex.Utility.Log;
using Brarimex.Core.Message;
using Brarimex.Window.Core;

namespace Brarimex.Component.Csv
{
  public class DsCsvWriter : DsSimpleComponent_N_0
  {
    #region log

    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #endregion

    const string HeaderName = "ヘッダ";
    const string FilePathName = "ファイルパス";
    /// <summary>
    /// Port index of the header input, directly after the file path port at index 0; data columns
    /// start at 1, or at 2 when a header port exists.
    /// </summary>
    const int HeaderIndex = 1;
    /// <summary>
    /// Fixed escape character passed to the task; it is not a setting and DataToXElement does not
    /// save it.
    /// </summary>
    const char Escape = '\\';

    /// <summary>
    /// Element names and parameter keys shared by Initialize, SetParameter and DataToXElement, so a
    /// renamed key has to change for all three at once.
    /// </summary>
    struct Property
    {
      internal const string Encoding = "Encoding";
      internal const string HasHeader = "HasHeader";
      internal const string Delimiter = "Delimiter";
      internal const string Quote = "Quote";
      internal const string ColumnLength = "ColumnLength";
    }

    #region プロパティ

    #region 定数

    public override string TypeName
    {
      get { return CsvUtils.CsvWriterText; }
    }

    public override int DefaultWidth
    {
      get { return 180; }
    }

    #endregion

    #region コード自動生成に基づく簡易パラメータ / 簡易データ

    internal Encoding Encoding { get; set; }

    internal char Delimiter { get; set; }

    internal char Quote { get; set; }

    internal bool HasHeader { get; set; }

    /// <summary>
    /// Number of data input ports; UpdateDataInputMessage relies on it matching the ports actually
    /// present.
    /// </summary>
    internal int ColumnLength { get; set; }
      
    #endregion
    #endregion
    
    #region メソッド

    #region コード自動生成の継承に基づくオーバーライド
    public override void Initialize(IEnumerable<XElement> data)
    {
      // Only Encoding is reset before reading, so a missing Encoding element yields UTF-8 while
      // the other properties keep their current values. Unknown element names are ignored, and
      // when a name repeats, the last element wins.
      Encoding = System.Text.Encoding.UTF8;

      foreach (var element in data)
      {
        if (element.Name == Property.Encoding)
        {
          Encoding = CsvUtils.StringToEncoding(element.Value);
          continue;
        }
        if (element.Name == Property.HasHeader)
        {
          HasHeader = CsvUtils.StringToBoolean(element.Value);
          continue;
        }
        if (element.Name == Property.Delimiter)
        {
          Delimiter = CsvUtils.StringToDelimiter(element.Value);
          continue;
        }
        if (element.Name == Property.Quote)
        {
          Quote = CsvUtils.StringToQuote(element.Value);
          continue;
        }
        if (element.Name == Property.ColumnLength)
        {
          ColumnLength = CsvUtils.StringToColumnLength(element.Value);
        } 
      }
    }

    public override BaseMessage DoubleClick()
    {
      // The header flag and column count are captured before the dialog, which may change them, so
      // the port differences can be computed afterwards.
      var oldHasHeader = HasHeader;
      var oldColumnLength = ColumnLength;

      // Snapshot of the saved settings before editing, paired with the new snapshot in the update
      // message.
      var oldElement = GetXElement();

      var result = ShowDialog();

      if (result != FormResult.OK)
      {
        // Cancel yields no message at all.
        return null;
      }

      var collection = new MessageCollection();

      // The header change is added before the column changes, and indexOffset below follows the
      // new header flag, so data port indices match the layout after the header port is inserted
      // or removed.
      collection.Add(UpdateHeaderInputMessage(oldHasHeader, HasHeader));

      // Example: with a header the offset is 2, so data column 0 sits at port 2; without one it
      // sits at port 1.
      int indexOffset = HeaderIndex;

      if (HasHeader)
        indexOffset += 1;

      foreach (var message in UpdateDataInputMessage(oldColumnLength, ColumnLength, indexOffset))
      {
        collection.Add(message);
      }

      collection.Add(
        new UpdateComponentMessage(oldElement, GetXElement())
      );
      
      return collection;
    }

    public override void SetParameter(IDictionary<string, string> paramList)
    {
      // Only keys present in the dictionary change a property; unlike Initialize, Encoding is not
      // reset first.
      foreach (var param in paramList)
      {
        if (param.Key == Property.Encoding)
        {
          Encoding = CsvUtils.StringToEncoding(paramList[Property.Encoding]);
          continue;
        }
        if (param.Key == Property.HasHeader)
        {
          HasHeader = CsvUtils.StringToBoolean(paramList[Property.HasHeader]);
          continue;
        }
        if (param.Key == Property.Delimiter)
        {
          Delimiter = CsvUtils.StringToDelimiter(paramList[Property.Delimiter]);
          continue;
        }
        if (param.Key == Property.Quote)
        {
          Quote = CsvUtils.StringToQuote(paramList[Property.Quote]);
          continue;
        }
        if (param.Key == Property.ColumnLength)
        {
          ColumnLength = CsvUtils.StringToInt32(paramList[Property.ColumnLength]);
        }
      }
    }

    /// <summary>
    /// Encoding is stored by code page, which StringToEncoding reads back in Initialize. xml:space
    /// keeps a tab delimiter, which loading would drop as white space.
    /// </summary>
    public override IEnumerable<XElement> DataToXElement()
    {
      return new List<XElement>() {
        new XElement(Property.Encoding, Encoding.CodePage),
        new XElement(Property.HasHeader, HasHeader),
        new XElement(Property.Delimiter, new XAttribute(XNamespace.Xml + "space", "preserve"), Delimiter),
        new XElement(Property.Quote, Quote),
        new XElement(Property.ColumnLength, ColumnLength),
      };
    }
    #endregion

    #region 再利用部分の抽出

    internal BaseMessage UpdateHeaderInputMessage(bool oldHasHeader, bool newHasHeader)
    {
      // Switching the header on inserts the named header port at index 1, which pushes the data
      // ports one place right, and switching it off removes that port. No change yields a
      // NullMessage, so the caller can still add the result to its collection.
      if (! oldHasHeader && newHasHeader)
        return InsertInputPort(HeaderIndex, HeaderName);

      if (oldHasHeader && ! newHasHeader)
        return RemoveInputPort(HeaderIndex);

      return new NullMessage();
    }

    internal IEnumerable<BaseMessage> UpdateDataInputMessage(int oldColumnLength, int newColumnLength, int indexOffset)
    {
      List<BaseMessage> messageList = new List<BaseMessage>();

      // Equal counts return an empty list.
      if (oldColumnLength == newColumnLength)
        return messageList;

      if (oldColumnLength < newColumnLength)
      {
        for (int i = 0; i < newColumnLength - oldColumnLength; i++)
        {
          // Growing appends unnamed ports at the end, one per extra column: going from 1 to 3 adds
          // two.
          messageList.Add(AddInputPort(""));
        }
      }
      else if (newColumnLength < oldColumnLength)
      {
        // Shrinking removes ports from the last data port downwards, so lower indices stay valid.
        // Example: header on (offset 2), old 4, new 2: ports 2 to 5 hold data, and ports 5 then 4
        // are removed.
        var index = oldColumnLength - 1 + indexOffset;
        for (int i = 0; i < oldColumnLength - newColumnLength; i++)
        {
          messageList.Add(RemoveInputPort(index));
          index--;
        }
      }

      return messageList;
    }

    #endregion

    #region フレームワーク部分

    protected override void Initialize_N_0()
    {
      // Defaults for a new component are UTF-8, a comma, a double quote and no header. Its ports
      // are the file path at index 0 and one unnamed data column at index 1, which ColumnLength 1
      // must match.
      Encoding = System.Text.Encoding.UTF8;
      Delimiter = ',';
      Quote = '"';

      AddInputPort(FilePathName);
      AddInputPort("");

      ColumnLength = 1;
    }

    /// <summary>
    /// DsCSVWriterのコンポーネントダイアログを表示する
    /// </summary>
    /// <returns>OK DialogResult.Ok, Cancel DialogResult.Cancel</returns>
    protected virtual FormResult ShowDialog()
    {
      // Presenter-Viewクラスのペア生成、結合
      var presenter = new StCsvWriter_P(this);
      // The presenter is bound to this component and to the view before the modal dialog opens,
      // and the view is disposed after its Result is read.
      using (var view = new StCsvWriter_V())
      {
        presenter.View = view;

        view.ShowDialog();

        // OK押下は呼び出し側で判定する
        return view.Result;
      }
    }

    protected override TsTask GetTask(IEnumerable<TsDataStoreGuid> inputDataStoreGuidList)
    {
      // ColumnLength is not passed; the task receives the column data through the input store
      // list.
      return new TsCsvWriter(DefinitionPath, inputDataStoreGuidList, Encoding, HasHeader, Delimiter, Quote, Escape);
    }
    #endregion

    #endregion
  }
}
