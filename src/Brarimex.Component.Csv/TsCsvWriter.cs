using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Component.Csv.Properties;

namespace Brarimex.Component.Csv
{
  /// <summary>
  /// Writes its string inputs to one delimited file: input 0 names the file, input 1 holds the
  /// header names when headers are on, and each further input is one column.
  /// </summary>
  class TsCsvWriter : TsTask_N_0
  {
    struct CsvWriterConstants
    {
      public const int InputPortIndex_FilePath = 0;
      public const int InputPortIndex_Header = 1;
    }

    Encoding encoding;
    bool hasHeader;
    char delimiter;
    char quote;
    char escape;

    public TsCsvWriter(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, Encoding encoding, bool hasHeader, char delimiter, char quote, char escape) :
      base(definitionPath, inputDataStoreGuidList)
    {
      this.encoding = encoding;
      this.hasHeader = hasHeader;
      this.delimiter = delimiter;
      this.quote = quote;
      this.escape = escape;
    }

    /// <summary>
    /// Only string data can be written, the file path and the header included.
    /// </summary>
    protected override void CheckInputDataList(IEnumerable<TsDataList> inputDataListList)
    {
      foreach (var inputDataList in inputDataListList) {
        if (!(inputDataList is TsDataListT<string>))
          throw new TsInvalidDataTypeException(DefinitionPath, Resource.InputIsNotString);
      }
    }

    /// <summary>
    /// Every column must hold the same number of values, one per row, and the header one name per
    /// column. The file is overwritten.
    /// </summary>
    protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList)
    {
      var stringDataListList = inputDataListList.Cast<TsDataListT<string>>().ToList();

      var filePathDataList = stringDataListList[CsvWriterConstants.InputPortIndex_FilePath];
      if (filePathDataList.Count != 1)
        throw new TsInputDataInvalidLengthException(1, DefinitionPath, CsvWriterConstants.InputPortIndex_FilePath);

      // The columns follow the file path, and the header too when there is one.
      var columnList = stringDataListList.Skip(hasHeader ? CsvWriterConstants.InputPortIndex_Header + 1 : CsvWriterConstants.InputPortIndex_Header).ToList();

      var rowLengthList = columnList.Select(x => x.Count).Distinct().ToList();
      if (rowLengthList.Count > 1)
        throw new TsInputDataInvalidLengthException(DefinitionPath, Resource.InvalidDataLengthToWrite);

      if (hasHeader && stringDataListList[CsvWriterConstants.InputPortIndex_Header].Count != columnList.Count)
        throw new TsInputDataInvalidLengthException(DefinitionPath, Resource.ComponentColumnLengthAndHeaderColumnLength);

      var rowLength = rowLengthList.FirstOrDefault();
      using (var writer = new StreamWriter(filePathDataList.GetValue(0), false, encoding)) {
        if (hasHeader)
          WriteRecord(writer, stringDataListList[CsvWriterConstants.InputPortIndex_Header].ValueList);

        for (var i = 0; i < rowLength; i++) {
          WriteRecord(writer, columnList.Select(x => x.GetValue(i)));
        }
      }
    }

    void WriteRecord(TextWriter writer, IEnumerable<string> valueList)
    {
      writer.Write(String.Join(delimiter.ToString(), valueList.Select(QuoteValue)));
      writer.Write("\r\n");
    }

    /// <summary>
    /// Every value is enclosed in the quote character; a quote or escape character inside it gets
    /// the escape character in front.
    /// </summary>
    string QuoteValue(string value)
    {
      var builder = new StringBuilder();
      builder.Append(quote);
      foreach (var c in value) {
        if (c == quote || c == escape)
          builder.Append(escape);
        builder.Append(c);
      }
      builder.Append(quote);
      return builder.ToString();
    }
  }
}
