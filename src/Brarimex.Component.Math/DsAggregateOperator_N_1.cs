/*
 * Base for N-input, one-output aggregate design components whose only setting is the input count,
 * InputDataLength. Initialize reads it from saved XML and SetParameter reads it from a key/value
 * list, both under one key, and DataToXElement writes it back. On OK, DoubleClick turns the
 * dialog's change in count into add or remove input-port messages, followed by an update message
 * holding the XML from before and after. A new component starts with two unnamed input ports and a
 * count of 2.
 */
using System;
using System.Collections.Generic;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.EditForm;
using Brarimex.Design.Message;
using Brarimex.Utility.Cast;
using Brarimex.Window.BaseForm;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarimex.Core.Message;
using Brarimex.Window.Core;
using Brarimex.Window;

namespace Brarimex.Component.Math
{
    public abstract class DsAggregateOperator_N_1 : DsSimpleComponent_N_1
    {
        /// <summary>
        /// Single key name shared by Initialize, SetParameter and DataToXElement, so saved XML and
        /// parameters use the same name.
        /// </summary>
        private struct Property
        {
            public const string InputDataLength = "InputDataLength";
        }

        internal int InputDataLength { get; set; }

        abstract internal string Title { get; }
        abstract internal string Description { get; }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (var property in data)
            {
                if (property.Name == Property.InputDataLength)
                {
                    // Other elements are ignored and a repeated element overrides earlier ones;
                    // the fallback delegate yields 2, the same count Initialize_N_1 sets up.
                    InputDataLength = CastUtils.ToInt32(property.Value, (_) => 2);
                }
            }
        }

        public override BaseMessage DoubleClick()
        {
            // Taken before the dialog because the presenter's Save writes the new count straight
            // onto this component.
            int oldInputDataLength = InputDataLength;
            var oldXml = GetXElement();
            var result = ShowDialog();
            if (result != FormResult.OK)
            {
                return null;
            }
            var messageCollection = new MessageCollection();
            foreach (var message in UpdateDataInputMessage(oldInputDataLength, InputDataLength))
            {
                messageCollection.Add(message);
            }
            messageCollection.Add(new UpdateComponentMessage(oldXml, GetXElement()));
            return messageCollection;
        }

        public override void SetParameter(IDictionary<string, string> paramList)
        {
            foreach (var pair in paramList)
            {
                if (pair.Key == Property.InputDataLength)
                {
                    InputDataLength = CastUtils.ToInt32(pair.Value, (_) => 2);
                }
            }
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            return new List<XElement>()
                {
                    new XElement(Property.InputDataLength, InputDataLength)
                };
        }

        internal IEnumerable<BaseMessage> UpdateDataInputMessage(int oldInputDataLength, int newInputDataLength)
        {
            var messageList = new List<BaseMessage>();
            if (oldInputDataLength == newInputDataLength)
            {
                return messageList;
            }
            // Example: going from 2 to 5 adds three unnamed ports. The list is built at once, so
            // AddInputPort and RemoveInputPort run when this method is called.
            if (oldInputDataLength < newInputDataLength)
            {
                for (int i = 0; i < newInputDataLength - oldInputDataLength; i++)
                {
                    messageList.Add(AddInputPort(string.Empty));
                }
            }
            else if (newInputDataLength < oldInputDataLength)
            {
                // Removal starts at the last port and walks down: going from 4 to 1 removes
                // indices 3, 2 and 1, keeping port 0.
                int index = oldInputDataLength - 1;
                for (int i = 0; i < oldInputDataLength - newInputDataLength; i++)
                {
                    messageList.Add(RemoveInputPort(index));
                    index--;
                }
            }
            return messageList;
        }

        protected override void Initialize_N_1()
        {
            AddInputPort(string.Empty);
            AddInputPort(string.Empty);
            InputDataLength = 2;
        }

        protected virtual FormResult ShowDialog()
        {
            using (var presenter = new StAggregateOperator_P_N_1(this, Title, Description))
            {
                using (var window = new StAggregateOperator_V_N_1())
                {
                    presenter.View = window;
                    return presenter.ShowModal();
                }
            }
        }
    }
}
