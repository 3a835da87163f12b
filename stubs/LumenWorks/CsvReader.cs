// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader, with only the members Brarimex calls. The parsing
// itself is handed on to the CsvHelper package's CsvReader.
using System;
using System.IO;
using System.Linq;

namespace LumenWorks.Framework.IO.Csv
{
    /// <summary>
    /// Reads a delimited text record by record. The first record fixes FieldCount: with headers it is
    /// the header row, otherwise it is also the first data record that ReadNextRecord returns.
    /// Unlike LumenWorks, a quote inside a quoted value is escaped by doubling it (RFC 4180), as
    /// CsvHelper reads it; the escape character is not used.
    /// </summary>
    public class CsvReader : IDisposable
    {
        private readonly CsvHelper.CsvReader mReader;
        private readonly bool mHasHeaders;
        private bool mFirstRecordRead;
        private bool mFirstRecordPending;
        private int mFieldCount;

        /// <summary>
        /// A line that starts with the comment character is skipped; '\0', which CsvHelper refuses,
        /// stands for no comments. The text reader is closed with this object.
        /// </summary>
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, ValueTrimmingOptions trimmingOptions)
        {
            var options = new CsvHelper.CsvReaderOptions
            {
                HasHeader = hasHeaders,
                Separator = delimiter,
                Quote = quote,
                CommentPrefix = comment == '\0' ? (char?)null : comment,
                TrimWhitespace = trimmingOptions == ValueTrimmingOptions.All,
                TrimInsideQuotes = trimmingOptions == ValueTrimmingOptions.All,
            };
            this.mReader = CsvHelper.CsvReader.Create(reader, options);
            this.mHasHeaders = hasHeaders;
        }

        /// <summary>
        /// CsvHelper reads a field that a short record lacks as an empty string, the one action there is.
        /// </summary>
        public MissingFieldAction MissingFieldAction { get; set; }

        /// <summary>
        /// The number of fields of the first record (the header row when there are headers); 0 for an
        /// empty text.
        /// </summary>
        public int FieldCount
        {
            get
            {
                this.ReadFirstRecord();
                return this.mFieldCount;
            }
        }

        /// <summary>
        /// The field of the current record.
        /// </summary>
        public string this[int field]
        {
            get { return this.mReader.GetString(field); }
        }

        /// <summary>
        /// The header row; empty when the reader has no headers.
        /// </summary>
        public string[] GetFieldHeaders()
        {
            return this.mReader.Headers.ToArray();
        }

        /// <summary>
        /// Moves to the next data record; false at the end of the text.
        /// </summary>
        public bool ReadNextRecord()
        {
            this.ReadFirstRecord();
            if (this.mFirstRecordPending) {
                this.mFirstRecordPending = false;
                return true;
            }
            return this.mReader.Read();
        }

        public void Dispose()
        {
            this.mReader.Dispose();
        }

        /// <summary>
        /// Without headers the first data record is read here to count its fields, and ReadNextRecord
        /// then stays on it once.
        /// </summary>
        private void ReadFirstRecord()
        {
            if (this.mFirstRecordRead) {
                return;
            }
            this.mFirstRecordRead = true;
            if (this.mHasHeaders) {
                this.mFieldCount = this.mReader.Headers.Count;
            } else if (this.mReader.Read()) {
                this.mFieldCount = this.mReader.FieldCount;
                this.mFirstRecordPending = true;
            }
        }
    }
}
