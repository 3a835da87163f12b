/*
 * Holds a list of string constants for the designer. In XML it is stored as a "Values" element
 * with one "Value" child per entry, which keeps the order. A parameter or the editor dialog
 * instead supplies one CRLF-separated text. StringArrayUtils converts between that text and the
 * list. The presenter adds a trailing CRLF when loading the text and drops one trailing empty
 * entry when saving, so an unchanged edit round-trips. The run-time task returns the whole list
 * from its function.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Core.Message;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.EditForm;
using Brarimex.Design.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Func;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;

namespace Brarimex.Component.Constant
{
    public class DsStringArray : DsSimpleComponent_0_1
    {
        private struct Property
        {
            public const string Values = "Values";

            public const string Value = "Value";
        }

        internal List<string> Value { get; set; }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (var e in data)
            {
                if (e.Name == Property.Values)
                {
                    var s = new List<string>();

                    // Children are taken by their text, whatever their names. For example,
                    // children "a" and "b" give ["a","b"] and the type image text "a b".
                    foreach (var x in e.Elements())
                    {
                        s.Add(x.Value);
                    }

                    Value = s;
                }
            }

            // If no "Values" element was present, Value is left as it was before this join.
            InitializeTypeImage(string.Join(" ", Value));
        }

        public override BaseMessage DoubleClick()
        {
            var old = GetXElement();
            var res = ShowDialog();
            if (res != FormResult.OK)
            {
                return null;
            }

            InitializeTypeImage(string.Join(" ", Value));

            return new UpdateComponentMessage(old, GetXElement());
        }

        public override void SetParameter(IDictionary<string, string> paramList)
        {
            foreach (var pair in paramList)
            {
                switch (pair.Key)
                {
                    case Property.Value:
                        {
                            // The whole text becomes the list. For example, "x\r\ny" gives
                            // ["x","y"], and an empty string gives one empty entry.
                            Value = StringArrayUtils.ToStringList(paramList[Property.Value]).ToList();
                            break;
                        }
                }
            }
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            // An empty list still writes an empty "Values" element.
            var vs = new XElement(Property.Values);
            foreach (var v in Value)
            {
                vs.Add(new XElement(Property.Value, v));
            }

            return new List<XElement>
            {
                vs
            };
        }

        protected override void Initialize_0_1()
        {
            // Starts with one empty entry, matching what an empty parameter text produces.
            Value = new[] { string.Empty }.ToList();

            InitializeTypeImage(string.Join(" ", Value));
        }

        protected virtual FormResult ShowDialog()
        {
            using var p = new StStringArray_P(this);
            using var v = new StStringArray_V();

            p.View = v;

            return v.ShowModal();
        }

        protected override TsTask GetTask(TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsFuncTask_0_1____N<string>(
                DefinitionPath,
                outputDataStoreGuid,
                () =>
                {
                    return Value;
                });
        }
    }

    internal static class StringArrayUtils
    {
        internal static string ToString(IEnumerable<string> valueList)
        {
            return string.Join("\r\n", valueList);
        }

        internal static IEnumerable<string> ToStringList(string value)
        {
            // StringSplitOptions.None keeps empty pieces, so "a\r\n" splits to ["a",""]. The
            // result always has at least one element.
            return value.Split(new[]
            {
                "\r\n"
            }, System.StringSplitOptions.None);
        }
    }

    internal class StStringArray_P : DsEditForm_P<StStringArray_VI, DsStringArray>
    {
        public StStringArray_P(DsStringArray com) : base(com)
        {
        }

        public override void Load()
        {
            // Adds a final CRLF so the text ends with a newline. For example, ["a","b"] becomes
            // "a\r\nb\r\n".
            View.Value = StringArrayUtils.ToString(Component.Value) + "\r\n";
            View.Initialize();
        }

        public override void Save()
        {
            var s = StringArrayUtils.ToStringList(View.Value).ToList();
            // Indexing the last element is safe because Split never returns an empty array. Only
            // one trailing empty entry is removed. For example, "a\r\nb\r\n" gives ["a","b"],
            // "a\r\n\r\n" gives ["a",""], and "" gives an empty list.
            if (s[s.Count - 1] == string.Empty)
            {
                s.RemoveAt(s.Count - 1);
            }

            Component.Value = s;
        }
    }
}
