/*
 * Turns stored setting strings into typed CSV settings and builds the name-and-value tables that
 * encodings, delimiters and quotes are chosen from. The converters fall back to UTF-8, false, 0, a
 * comma or a double quote for empty or unusable text. The converters and the table builders share
 * no state, and only StringToEncoding uses the logger.
 */
namespace Brarimex.Component.Csv {
    using System;
    using System.Reflection;
    using System.Text;
    using System.Data;
    using Brarimex.Utility.Cast;
    using Brarimex.Utility.Log;
    
    internal static class CsvUtils {
        /// <summary>
        /// Used only by the failure handler in StringToEncoding.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// The writer's type name, beside the reader's "Csv読込".
        /// </summary>
        internal const string CsvWriterText = "Csv書込";
        
        /// <summary>
        /// Reads the text as a code page number and turns it into an Encoding. The first lambda
        /// supplies the UTF-8 code page as the number's default. The second lambda receives the
        /// exception, logs it as a warning and returns UTF-8 instead.
        /// </summary>
        internal static Encoding StringToEncoding(string s) {
            return CastUtils.ToEncoding(CastUtils.ToInt32(s, x => Encoding.UTF8.CodePage), (x, e) => { Logger.Warn(e.Message, e); return Encoding.UTF8; });
        }
        
        /// <summary>
        /// Clamps the result to at least one column, so "0", "-3" or text that StringToInt32 maps
        /// to 0 all give 1.
        /// </summary>
        internal static int StringToColumnLength(string s) {
            return Math.Max(StringToInt32(s), 1);
        }
        
        internal static bool StringToBoolean(string s) {
            return CastUtils.ToBoolean(s, x => false);
        }
        
        /// <summary>
        /// Keeps only the first character, so "\t" gives a tab and ";;" gives ';'. Null or empty
        /// text gives a comma.
        /// </summary>
        internal static char StringToDelimiter(string s) {
            if (String.IsNullOrEmpty(s)) {
                return ',';
            } else {
                return s[0];
            }
        }
        
        /// <summary>
        /// Follows the same rule as StringToDelimiter, but defaults to a double quote.
        /// </summary>
        internal static char StringToQuote(string s) {
            if (String.IsNullOrEmpty(s)) {
                return '"';
            } else {
                return s[0];
            }
        }

        internal static int StringToInt32(string s) {
            return CastUtils.ToInt32(s, x => 0);
        }
        
        
        public class EncodingTable {
            public const string Name = "Name";
            public const string Encoding = "Encoding";
        }
        
        /// <summary>
        /// Adds one row per encoding in the order listed below, named by its WebName. The Encoding
        /// column holds the Encoding object itself.
        /// </summary>
        internal static DataTable CreateEncodingTable() {
            var table = new DataTable();
            table.Columns.Add(EncodingTable.Name, typeof(string));
            table.Columns.Add(EncodingTable.Encoding, typeof(Encoding));
            var shiftJIS = Encoding.GetEncoding(932); // shift_jis;
            var eucJP = Encoding.GetEncoding(51932);
            var jis = Encoding.GetEncoding(50220); // ISO-2022-JP with no halfwidth kana
            foreach (var encoding in new[] {shiftJIS, jis, eucJP, Encoding.UTF8, Encoding.UTF7}) {
                table.Rows.Add(encoding.WebName, encoding);
            }
            return table;
        }
        
        public class DelimiterTable {
            public const string Name = "Name";
            public const string Delimiter = "Delimiter";
        }
        
        /// <summary>
        /// Each row holds a display name and the delimiter as a one-character string, the form
        /// StringToDelimiter reduces to a char.
        /// </summary>
        internal static DataTable CreateDelimiterTable() {
            return new DataTable {
                Columns = {
                    {DelimiterTable.Name, typeof(string)},
                    {DelimiterTable.Delimiter, typeof(string)},
                },
                Rows = {
                    {"半角カンマ", ","},
                    {"タブ", "\t"}
                },
            };
        }
        
        public class QuoteTable {
            public const string Name = "Name";
            public const string Quote = "Quote";
        }

        /// <summary>
        /// Built like the delimiter table, with a display name and a one-character quote string per
        /// row.
        /// </summary>
        internal static DataTable CreateQuoteTable() {
            return new DataTable {
                Columns = {
                    {QuoteTable.Name, typeof(string)},
                    {QuoteTable.Quote, typeof(string)},
                },
                Rows = {
                    {"ダブルクォーテーション", "\""},
                    {"シングルクォーテーション", "'"}
                },
            };
        }
    }
}
