// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader, with only the members Brarimex calls. The parsing
// itself is handed on to the CsvHelper package's CsvReader.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    /// <summary>
    /// Reads a delimited text record by record. The first record fixes FieldCount: with headers it is
    /// the header row, otherwise it is also the first data record that ReadNextRecord returns.
    /// Inside a quoted value the escape character makes the next character text, as TsCsvWriter
    /// writes it; a quote may also be escaped by doubling it (RFC 4180).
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
            this.mReader = CsvHelper.CsvReader.Create(Unescape(reader, quote, escape), options);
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
        /// CsvHelper's escape character serves only its Escape mode, which has no quoted values; so
        /// an escaped character of a quoted value is handed on as text (a quote doubled), and the
        /// escape character dropped. The text is read whole.
        /// </summary>
        private static TextReader Unescape(TextReader reader, char quote, char escape)
        {
            if (escape == quote) {
                return reader;
            }
            string text;
            using (reader) {
                text = reader.ReadToEnd();
            }
            var builder = new StringBuilder(text.Length);
            bool quoted = false;
            for (int i = 0; i < text.Length; i++) {
                char c = text[i];
                if (quoted && c == escape && i + 1 < text.Length) {
                    c = text[++i];
                    if (c == quote) {
                        builder.Append(quote);
                    }
                } else if (c == quote) {
                    quoted = !quoted;
                }
                builder.Append(c);
            }
            return new StringReader(builder.ToString());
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
