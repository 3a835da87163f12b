/*
 * A CSV-reading component with one input port for the file path. Its output ports are an optional
 * header port at index 0 followed by one port per column. Its settings come from saved XML through
 * Initialize, from a key-value map through SetParameter, or from the edit dialog, whose presenter
 * copies them between the view and the component's properties. DataToXElement writes the settings
 * back in the form Initialize reads. After an edit, DoubleClick compares the old and new settings
 * and returns messages that insert or remove ports to match, and GetTask hands the settings to the
 * runtime task.
 */
namespace Brarimex.Component.Csv {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    using System.Xml.Linq;
    using Brarimex.Core.Message;
    using Brarimex.Design.Component.Simple;
    using Brarimex.Design.EditForm;
    using Brarimex.Design.Message;
    using Brarimex.Task.Base;
    using Brarimex.Task.Data;
    using Brarimex.Utility.Log;
    using Brarimex.Window.Core;
    
    public class DsCsvReader : DsSimpleComponent_1_N {
        private static readonly Logger Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Name given to the header output port when it is inserted at HeaderIndex.
        /// </summary>
        private const string HeaderName = "ヘッダ";
        private const string FilePathName = "ファイルパス";
        /// <summary>
        /// The header port, when present, is the first output port, and the data ports follow it.
        /// </summary>
        private const int HeaderIndex = 0;
        
        public override string TypeName {
            get {
                return "Csv読込";
            }
        }
        
        // 編集用プロパティ
        internal Encoding Encoding {
            get;
            set;
        }
        
        /// <summary>
        /// 区切り文字
        /// </summary>
        internal char Delimiter {
            get;
            set;
        }
        
        internal char Quote {
            get;
            set;
        }
        
        internal bool HasHeader {
            get;
            set;
        }
        
        internal int ColumnLength {
            get;
            set;
        }

        public override int DefaultWidth {
            get {
                return 180;
            }
        }
        
        /// <summary>
        /// The single input port carries the CSV file path.
        /// </summary>
        protected override string InputName0 {
            get {
                return FilePathName;
            }
        }
        
        // 編集用プロパティ
        private struct Property {
            /// <summary>
            /// These strings serve both as XML element names and as parameter keys, so Initialize,
            /// SetParameter and DataToXElement must all agree on them.
            /// </summary>
            internal const string Encoding = "Encoding";
            internal const string HasHeader = "HasHeader";
            internal const string Delimiter = "Delimiter";
            internal const string Quote = "Quote";
            internal const string ColumnLength = "ColumnLength";
        }

        /// <summary>
        /// Encoding is reset to UTF-8 first, so data without an Encoding element loads as UTF-8.
        /// The other properties keep their current values when their element is absent, and unknown
        /// elements are ignored.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data) {
            Encoding = Encoding.UTF8;
            foreach (var element in data) {
                if (element.Name == Property.Encoding) {
                    Encoding = CsvUtils.StringToEncoding(element.Value);
                } else if (element.Name == Property.HasHeader) {
                    HasHeader = CsvUtils.StringToBoolean(element.Value);
                } else if (element.Name == Property.Delimiter) {
                    Delimiter = CsvUtils.StringToDelimiter(element.Value);
                } else if (element.Name == Property.Quote) {
                    Quote = CsvUtils.StringToQuote(element.Value);
                } else if (element.Name == Property.ColumnLength) {
                    ColumnLength = CsvUtils.StringToColumnLength(element.Value);
                }

            }
        }
        
        /// <summary>
        /// The presenter's Save writes the dialog values straight into this component, so the old
        /// header flag, column count and XML are captured before the dialog opens. Any result other
        /// than OK returns null and builds no messages.
        /// </summary>
        public override BaseMessage DoubleClick() {
            var oldHasHeader = HasHeader;
            var oldColumnLength = ColumnLength;
            var oldXElement = GetXElement();
            var result = ShowDialog();
            if (result != FormResult.OK) {
                return null;
            }
            var messageList = new MessageCollection();
            // Header ports are added or removed before data ports, so the data ports are counted
            // past the header port that is there now.
            messageList.Add(UpdateHeaderOutputMessage(oldHasHeader, HasHeader));
            // For example, with a header and 3 columns the data ports sit at indexes 1 to 3, so
            // indexOffset is 1.
            var indexOffset = HasHeader ? HeaderIndex + 1 : 0;
            foreach (var message in UpdateDataOutputMessage(oldColumnLength, ColumnLength, indexOffset)) {
                messageList.Add(message);
            }
            // Pairs the XML captured before the dialog with the current XML.
            messageList.Add(new UpdateComponentMessage(oldXElement, GetXElement()));
            return messageList;
        }

        /// <summary>
        /// Only keys present in the map are applied, each through the same converter Initialize
        /// uses, and other keys are ignored. Unlike Initialize, this method does not reset Encoding
        /// when its key is missing.
        /// </summary>
        public override void SetParameter(IDictionary<string, string> paramList) {
            foreach (var param in paramList) {
                if (param.Key == Property.Encoding) {
                    Encoding = CsvUtils.StringToEncoding(paramList[Property.Encoding]);
                } else if (param.Key == Property.HasHeader) {
                    HasHeader = CsvUtils.StringToBoolean(paramList[Property.HasHeader]);
                } else if (param.Key == Property.Delimiter) {
                    Delimiter = CsvUtils.StringToDelimiter(paramList[Property.Delimiter]);
                } else if (param.Key == Property.Quote) {
                    Quote = CsvUtils.StringToQuote(paramList[Property.Quote]);
                } else if (param.Key == Property.ColumnLength) {
                    ColumnLength = CsvUtils.StringToColumnLength(paramList[Property.ColumnLength]);
                }
            }
        }

        public override IEnumerable<XElement> DataToXElement() {
            // The element names and formats must round-trip through Initialize. Encoding is stored
            // as a code page number, and the booleans and chars as their text form. xml:space keeps
            // a tab delimiter, which loading would drop as white space.
            return new List<XElement> {
                new XElement(Property.Encoding, Encoding.CodePage),
                new XElement(Property.HasHeader, HasHeader),
                new XElement(Property.Delimiter, new XAttribute(XNamespace.Xml + "space", "preserve"), Delimiter),
                new XElement(Property.Quote, Quote),
                new XElement(Property.ColumnLength, ColumnLength),
            };
        }

        /// <summary>
        /// Turning the header on inserts a port at index 0, which pushes every data port up by one.
        /// Turning it off removes that port, and an unchanged flag yields a NullMessage.
        /// </summary>
        internal BaseMessage UpdateHeaderOutputMessage(bool oldHasHeader, bool newHasHeader) {
            if (!oldHasHeader && newHasHeader) {
                return InsertOutputPort(HeaderIndex, HeaderName);
            } else if (oldHasHeader && !newHasHeader) {
                return RemoveOutputPort(HeaderIndex);
            }
            return new NullMessage();
        }
        
        /// <summary>
        /// Returns an empty list when the count is unchanged. Growing appends unnamed ports after
        /// the existing ones; for example, going from 2 to 5 columns adds three.
        /// </summary>
        internal IEnumerable<BaseMessage> UpdateDataOutputMessage(int oldColumnLength, int newColumnLength, int indexOffset) {
            var messageList = new List<BaseMessage>();
            if (oldColumnLength == newColumnLength) {
                return messageList;
            } else if (oldColumnLength < newColumnLength) {
                for (int i = 0; i < newColumnLength - oldColumnLength; i++) {
                    messageList.Add(AddOutputPort(String.Empty));
                }
            } else if (newColumnLength < oldColumnLength) {
                // Removes from the highest index downwards. For example, going from 4 to 2 columns
                // removes ports 3 and then 2 (4 and 3 after a header port), so earlier indexes do
                // not shift.
                var index = oldColumnLength - 1 + indexOffset;
                for (int i = 0; i < oldColumnLength - newColumnLength; i++) {
                    messageList.Add(RemoveOutputPort(index));
                    index--;
                }
            }
            return messageList;
        }

        /// <summary>
        /// Sets the defaults for a new component: UTF-8, a comma, a double quote, no header and one
        /// unnamed data port. ColumnLength is set to 1 to match that port.
        /// </summary>
        protected override void Initialize_1_N() {
            Encoding = Encoding.UTF8;
            Delimiter = ',';
            Quote = '"';
            AddOutputPort(String.Empty);
            ColumnLength = 1;
        }
        
        /// <summary>
        /// Runs the edit dialog modally and returns its result. The presenter is given the view
        /// before the view is shown, and the view is disposed once its result has been read.
        /// </summary>
        protected virtual FormResult ShowDialog() {
            var presenter = new StCsvReader_P(this);
            using (var view = new StCsvReader_V()) {
                presenter.View = view;
                view.ShowDialog();
                return view.Result;
            }
        }

        /// <summary>
        /// Fixed values passed to the task; neither one is stored or edited.
        /// </summary>
        private const char Escape = '\\';
        private const char Comment = default(char);
        
        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, IEnumerable<TsDataStoreGuid> outputDataStoreGuidList) {
            // ColumnLength is not passed to the task; in this class it only sets how many data
            // output ports exist.
            return new TsCsvReader(DefinitionPath, inputDataStoreGuid, outputDataStoreGuidList, this.Encoding, this.HasHeader, this.Delimiter, this.Quote, Escape, Comment);
        }
    }
    
    /// <summary>
    /// Copies the five settings between the component and the edit view. Load fills the view after
    /// calling View.Initialize, and Save writes the view's values back into the component.
    /// </summary>
    internal class StCsvReader_P : DsEditForm_P<StCsvReader_VI, DsCsvReader> {
        public StCsvReader_P(DsCsvReader com)
            : base(com) {
        }
        
        public override void Load() {
            View.Initialize();
            View.Encoding = Component.Encoding;
            View.HasHeader = Component.HasHeader;
            View.Delimiter = Component.Delimiter;
            View.Quote = Component.Quote;
            View.ColumnLength = Component.ColumnLength;
        }
        
        public override void Save() {
            Component.Encoding = View.Encoding;
            Component.HasHeader = View.HasHeader;
            Component.Delimiter = View.Delimiter;
            Component.Quote = View.Quote;
            Component.ColumnLength = View.ColumnLength;
            
        }
    }
}
