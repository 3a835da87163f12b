/*
 * Holds one string constant for the designer. The value is read from and written to a single
 * "Value" XML element, or set from a parameter dictionary. It is edited in a modal dialog whose
 * presenter copies it into the view on load and back on save. At run time it becomes a task whose
 * function returns the value. DoubleClick snapshots the XML before the dialog so the update
 * message can carry both the old and new state.
 */
using System.Collections.Generic;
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
    public class DsString : DsSimpleComponent_0_1
    {
        private struct Property
        {
            public const string Value = "Value";
        }

        public override string TypeName
        {
            get
            {
                return "String";
            }
        }

        internal string Value { get; set; }

        /// <summary>
        /// Every element named "Value" is applied in turn, so a repeated element ends with the last
        /// one winning. If none is present, Value keeps whatever it held before. The type image is
        /// built once, after the loop, from the final value.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (var e in data)
            {
                if (e.Name == Property.Value)
                {
                    Value = e.Value;
                }
            }

            InitializeTypeImage(Value);
        }

        public override BaseMessage DoubleClick()
        {
            var old = GetXElement();
            var res = ShowDialog();
            // A cancelled dialog produces no message.
            if (res != FormResult.OK)
            {
                return null;
            }

            // Refreshes the image from the edited value before taking the new snapshot.
            InitializeTypeImage(Value);

            return new UpdateComponentMessage(old, GetXElement());
        }

        public override void SetParameter(IDictionary<string, string> paramList)
        {
            foreach (var pair in paramList)
            {
                switch (pair.Key)
                {
                    // Keys other than "Value" are ignored.
                    case Property.Value:
                        {
                            Value = paramList[Property.Value];
                            break;
                        }
                }
            }
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            return new List<XElement>
            {
                new XElement(Property.Value, Value)
            };
        }

        protected override void Initialize_0_1()
        {
            // A new component starts with an empty string rather than null.
            Value = string.Empty;

            InitializeTypeImage(Value);
        }

        protected virtual FormResult ShowDialog()
        {
            // Both objects are disposed when the method returns, so the result is read before that
            // happens.
            using var p = new StString_P(this);
            using var v = new StString_V();

            p.View = v;

            v.ShowDialog();
            return v.Result;
        }

        protected override TsTask GetTask(TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsFuncTask_0_1____1<string>(
                DefinitionPath,
                outputDataStoreGuid,
                () => Value);
        }
    }

    internal class StString_P : DsEditForm_P<StString_VI, DsString>
    {
        public StString_P(DsString com) : base(com)
        {
        }

        public override void Load()
        {
            // Copies the value into the view before Initialize runs on the view.
            View.Value = Component.Value;
            View.Initialize();
        }

        public override void Save()
        {
            Component.Value = View.Value;
        }
    }
}
