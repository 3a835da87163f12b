/*
 * Configures a string component that cuts substrings out of each input value, with optional
 * begin-index and length inputs switched on by two flags. The flags are read from XML in
 * Initialize or from parameters in SetParameter, and DataToXElement writes them back. DoubleClick
 * edits them in a modal dialog and emits messages that add or remove the matching input ports.
 * GetTask reads the same flags to pick one of four list functions, feeding it the input stores in
 * port order: data, then begin index, then length. Each function maps null values to empty
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Component.StringEx.Properties;
using Brarimex.Core.Message;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Func;
using Brarimex.Task.Utility;
using Brarimex.Utility.Cast;
using Brarimex.Utility.Xml;
using Brarimex.Window.Core;

namespace Brarimex.Component.StringEx {
    public class DsSubString : DsSimpleComponent_N_1 {
        /// <summary>
        /// Element names and parameter keys shared by Initialize, SetParameter and DataToXElement,
        /// so stored settings read back under the same names.
        /// </summary>
        private struct Property {
            internal const string HasBeginIndex = "HasBeginIndex";
            internal const string HasLength = "HasLength";
        }

        public override int DefaultWidth {
            get { return 144; }
        }

        internal bool HasBeginIndex { get; set; }
        internal bool HasLength { get; set; }

        /// <summary>
        /// Only elements with a known name set a flag; other elements are ignored, and a flag with
        /// no element keeps its current value.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data) {
            foreach (XElement element in data) {
                if (element.Name == Property.HasBeginIndex) {
                    this.HasBeginIndex = StringToBoolean(element.Value);
                } else if (element.Name == Property.HasLength) {
                    this.HasLength = StringToBoolean(element.Value);
                }
            }
        }

        /// <summary>
        /// The dialog's presenter writes the edited flags straight into this component, so the old
        /// flags and XML are captured first to build the port and component update messages from
        /// the before and after states; a result other than OK returns null with no messages.
        /// </summary>
        public override BaseMessage DoubleClick() {
            bool oldHasBeginIndex = this.HasBeginIndex;
            bool oldHasLength = this.HasLength;
            XElement oldXElement = base.GetXElement();

            FormResult result = this.ShowDialog();
            if (result != FormResult.OK) {
                return null;
            }

            MessageCollection messageCollection = new MessageCollection();

            // Port 0 is the data port, so the begin-index port sits at 1, and the length port sits
            // at 1 or 2 depending on whether a begin-index port exists after the first update.
            // Example: turning both flags on inserts the begin-index port at 1, then the length
            // port at 2; turning only the begin index off removes port 1 and gives a null message
            // for the length.
            int index = 1;
            messageCollection.Add(this.UpdateInputMessage(oldHasBeginIndex, this.HasBeginIndex, index, "開始位置"));
            if (this.HasBeginIndex) {
                index += 1;
            }

            messageCollection.Add(this.UpdateInputMessage(oldHasLength, this.HasLength, index, "長さ"));

            // Added after the port messages and carries both the old and the new XML of the
            // component.
            messageCollection.Add(new UpdateComponentMessage(oldXElement, base.GetXElement()));

            return messageCollection;
        }

        /// <summary>
        /// Same effect as Initialize but from key/value pairs; unknown keys are ignored.
        /// </summary>
        public override void SetParameter(IDictionary<string, string> paramList) {
            foreach (KeyValuePair<string, string> param in paramList) {
                if (param.Key == Property.HasBeginIndex) {
                    this.HasBeginIndex = StringToBoolean(paramList[Property.HasBeginIndex]);
                } else if (param.Key == Property.HasLength) {
                    this.HasLength = StringToBoolean(paramList[Property.HasLength]);
                }
            }
        }

        /// <summary>
        /// Writes the two flags under the names Initialize reads; LINQ to XML stores bool content
        /// as true or false.
        /// </summary>
        public override IEnumerable<XElement> DataToXElement() {
            return new List<XElement>() {
                new XElement(Property.HasBeginIndex, this.HasBeginIndex),
                new XElement(Property.HasLength, this.HasLength)
            };
        }

        /// <summary>
        /// Delegates to CastUtils.ToBoolean with a callback that yields false.
        /// </summary>
        internal static bool StringToBoolean(string s) {
            return CastUtils.ToBoolean(s, x => false);
        }

        /// <summary>
        /// Turns one flag change into one port message: off to on inserts a port named name at
        /// index, on to off removes the port at index, and no change gives a NullMessage, so the
        /// caller can add the result every time.
        /// </summary>
        internal BaseMessage UpdateInputMessage(bool oldHasInput, bool newHasInput, int index, string name) {
            if (!oldHasInput && newHasInput) {
                return this.InsertInputPort(index, name);
            } else if (oldHasInput && !newHasInput) {
                return this.RemoveInputPort(index);
            } else {
                return new NullMessage();
            }
        }

        /// <summary>
        /// A new component starts with both flags off and only the data port, matching the
        /// one-input branch of GetTask.
        /// </summary>
        protected override void Initialize_N_1() {
            this.HasBeginIndex = false;
            this.HasLength = false;

            this.AddInputPort("データ");
        }

        /// <summary>
        /// Binds a presenter for this component to a new view; both are disposed once the modal
        /// dialog closes.
        /// </summary>
        protected virtual FormResult ShowDialog() {
            using (var p = new StSubString_P(this)) {
                using (var f = new StSubString_V()) {
                    p.View = f;
                    return p.ShowModal();
                }
            }
        }

        /// <summary>
        /// guidList follows port order, so guidList[1] is the begin index when that flag is set and
        /// the length otherwise; with both flags set, [1] is the begin index and [2] the length.
        /// </summary>
        protected override TsTask GetTask(IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid) {
            List<TsDataStoreGuid> guidList = inputDataStoreGuidList.ToList();

            if (!this.HasBeginIndex && !this.HasLength) {
                return new TsFuncTask_1_1__N_N<string, string>(base.DefinitionPath,
                        guidList[0], outputDataStoreGuid, SubStringAll);
            } else if (!this.HasBeginIndex && this.HasLength) {
                return new TsFuncTask_2_1__NN_N<string, int, string>(base.DefinitionPath,
                        guidList[0], guidList[1], outputDataStoreGuid, SubStringWithLength);
            } else if (this.HasBeginIndex && !this.HasLength) {
                return new TsFuncTask_2_1__NN_N<string, int, string>(base.DefinitionPath,
                        guidList[0], guidList[1], outputDataStoreGuid, SubStringWithBeginIndex);
            } else if (this.HasBeginIndex && this.HasLength) {
                return new TsFuncTask_3_1__NNN_N<string, int, int, string>(base.DefinitionPath,
                        guidList[0], guidList[1], guidList[2], outputDataStoreGuid, SubStringWithBeginIndexAndLength);
            }

            throw new Exception();
        }

        /// <summary>
        /// With neither option set, each value passes through unchanged, except null, which becomes
        /// an empty string.
        /// </summary>
        private List<string> SubStringAll(List<string> valueList) {
            return valueList.Select(y => y == null ? "" : y).ToList();
        }

        private List<string> SubStringWithLength(List<string> valueList, List<int> lengthList) {
            // A value shorter than length yields an empty string rather than the shorter value.
            // Example: "abc" with 2 gives "ab", and with 5 gives "".
            Func<string, int, string> func = (value, length) => value != null ? (value.Length >= length ? value.Substring(0, length) : "") : "";
            try {
                List<string> output = new List<string>();
                TsDataListUtilsT.Func_M_N_O(valueList, lengthList, output, func);
                return output;
            } catch (TsFunctionException e) {
                switch (e.ErrorCode) {
                    case "Y_10030":
                        throw new TsInputDataInvalidLengthException(base.DefinitionPath,
                                Resource.InvalidDataLength);
                    default:
                        throw new TsException(base.DefinitionPath, e.ErrorCode,
                                Resource.UndefinedException);
                }
                
            }
        }

        private List<string> SubStringWithBeginIndex(List<string> valueList, List<int> indexList) {

            // A begin index equal to or beyond the value's length gives "". Example: "abc" with 1
            // gives "bc", and with 3 or 4 gives "".
            Func<string, int, string> func = (value, beginIndex) => value != null ? (value.Length >= beginIndex ? value.Substring(beginIndex)  : "") : "";

            try {
                List<string> output = new List<string>();
                TsDataListUtilsT.Func_M_N_O(valueList, indexList, output, func);
                return output;
            } catch (TsFunctionException e) {
                switch (e.ErrorCode) {
                    case "Y_10030":
                        throw new TsInputDataInvalidLengthException(base.DefinitionPath,
                                Resource.InvalidDataLength);
                    default:
                        throw new TsException(base.DefinitionPath, e.ErrorCode,
                                Resource.UndefinedException);
                }

            }
        }

        private List<string> SubStringWithBeginIndexAndLength(List<string> valueList, List<int> indexList, List<int> lengthList) {
            // Unlike the length-only case, a length that runs past the end is clipped to the rest
            // of the string. Example: "abcdef" with 2 and 3 gives "cde"; with 4 and 5 it gives
            // "ef" because 9 exceeds 6; a begin index of 7 gives "".
            Func<string, int, int, string> func = (value, beginIndex, length) => value != null ? (value.Length >= beginIndex ? (value.Length >= beginIndex + length ? value.Substring(beginIndex, length) : value.Substring(beginIndex)) : "") : "";

            try {
                List<string> output = new List<string>();
                TsDataListUtilsT.Func_M_N_O_P(valueList, indexList, lengthList, output, func);
                return output;
            } catch (TsFunctionException e) {
                switch (e.ErrorCode) {
                    case "Y_10030":
                        throw new TsInputDataInvalidLengthException(base.DefinitionPath,
                                Resource.InvalidDataLength);
                    default:
                        throw new TsException(base.DefinitionPath, e.ErrorCode,
                                Resource.UndefinedException);
                }

            }
        }
    }
}
