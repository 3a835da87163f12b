/*
 * Runtime task that reads one CSV file and spreads its columns across string output lists. The
 * file path arrives as the single value of a string input. With headers on, output 0 receives the
 * header names and output i+1 receives column i of every record; without headers, output i
 * receives column i. Parsing uses the LumenWorks CsvReader with the configured encoding,
 * delimiter, quote, escape and comment characters, and it trims values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Utility;
using Brarimex.Utility.Log;
using LumenWorks.Framework.IO.Csv;

namespace Brarimex.Component.Csv
{
  class TsCsvReader : TsTask_1_N
  {
    #region log

    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #endregion

    struct CsvReaderConstants
    {
      /// <summary>
      /// Never assigned, so it holds 0, the index of the file path input, which is reported when
      /// the input count is wrong.
      /// </summary>
      public static readonly int InputPortIndex_FilePath;
    }

    Encoding encoding;
    bool hasHeaders;
    char delimiter;
    char quote;
    char escape;
    char comment;

    public TsCsvReader(string definitionPath, TsDataStoreGuid inputDataStoreGuid, IEnumerable<TsDataStoreGuid> outputDataStoreGuidList, Encoding encoding, bool hasHeaders, char delimiter, char quote, char escape, char comment) : 
      base(definitionPath, inputDataStoreGuid, outputDataStoreGuidList)
    {
      this.encoding = encoding;
      this.hasHeaders = hasHeaders;
      this.delimiter = delimiter;
      this.quote = quote;
      this.escape = escape;
      this.comment = comment;
    }

    protected override void CheckInputDataList(TsDataList inputDataList)
    {
      // A non-string input is handed to the type check with String as the expected type.
      if (! (inputDataList is TsDataListT<string>))
        TsDataTypeCheckUtils.Check(DefinitionPath, typeof(String), inputDataList.Type);
    }

    protected override void CreateOutputDataList(out List<TsDataList> outputDataListList)
    {
      outputDataListList = new List<TsDataList>();
      // One string list is created per output port.
      for (var i = 0; i < OutputLength; i++) {
        outputDataListList.Add(new TsDataListT<string>());
      }
    }

    protected override void ExecuteInternal(TsDataList inputDataList, IEnumerable<TsDataList> outputDataListList)
    {
      var stringDataList = inputDataList as TsDataListT<string>;

      // Exactly one value, the file path, is required; zero or several values throw.
      if (stringDataList.Count != 1)
        throw new TsInputDataInvalidLengthException(1, DefinitionPath, CsvReaderConstants.InputPortIndex_FilePath);

      var length = outputDataListList.Count();

      // With headers, output 0 holds the header names, so one fewer output takes column data.
      // Example: 3 outputs give length 2, and columns 0 and 1 go to outputs 1 and 2.
      if (hasHeaders)
        length -= 1;

      var filePath = stringDataList.GetValue(0);

      using (var csv = new CsvReader(new StreamReader(filePath, encoding), hasHeaders, delimiter, quote, escape, comment, ValueTrimmingOptions.All)) {
        var stringOutputDataListList = new List<TsDataListT<string>>();
        foreach (var outputData in outputDataListList) {
          var stringOutputData = outputData as TsDataListT<string>;
          stringOutputDataListList.Add(stringOutputData);
        }

        // Records shorter than others yield empty strings instead of failing; columns beyond
        // length are never read.
        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;

        // A file with fewer columns than the outputs need throws before any value is written.
        if (csv.FieldCount < length)
          throw new TsRuntimeException(DefinitionPath, "範囲外の列を読み込もうとしました。");
         
        if (hasHeaders) {
          // The header list is padded with empty strings to length and then filled with as many
          // real names as exist, so output 0 always receives exactly length values.
          var headerList = new List<string>();
          for (var i = 0; i < length; i++) {
            headerList.Add("");
          }

          var dataHeaderList = csv.GetFieldHeaders();
          var headerLength = length < dataHeaderList.Length ? length : dataHeaderList.Length;
          for (var i = 0; i < headerLength; i++) {
            headerList[i] = dataHeaderList[i];
          }
          
          foreach (var item in headerList) {
            stringOutputDataListList[0].AddValue(item);
          }
          
          while (csv.ReadNextRecord()) {
            for (var i = 0; i < length; i++) {
              stringOutputDataListList[i + 1].AddValue(csv[i]);
            }
          }
        }
        else {
          while (csv.ReadNextRecord()) {
            for (var i = 0; i < length; i++) {
              stringOutputDataListList[i].AddValue(csv[i]);
            }
          }
        }
      }
    }
  }
}
