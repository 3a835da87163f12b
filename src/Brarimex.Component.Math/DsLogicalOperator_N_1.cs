/*
 * Base for N-input, one-output logical design components, built the same way as
 * DsAggregateOperator_N_1 but opening the logical-operator dialog. InputDataLength is the only
 * setting: Initialize and SetParameter read it under one shared key, DataToXElement saves it, and
 * Initialize_N_1 starts a component with two unnamed input ports. DoubleClick compares the count
 * before and after the dialog and, on OK, returns port add or remove messages plus an update
 * message with the old and new XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Core.Message;
using Brarimex.Design.Component;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.EditForm;
using Brarimex.Design.Message;
using Brarimex.Design.Port;
using Brarimex.Task.Base;
using Brarimex.Utility.Cast;
using Brarimex.Window;
using Brarimex.Window.BaseForm;

namespace Brarimex.Component.Math
{
    public abstract class DsLogicalOperator_N_1 : DsSimpleComponent_N_1
    {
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
                    // Only the InputDataLength element is read; the fallback delegate gives 2,
                    // matching the two ports a new component has.
                    InputDataLength = CastUtils.ToInt32(property.Value, (_) => 2);
                }
            }
        }

        public override BaseMessage DoubleClick()
        {
            // Both the count and the XML are captured first, because the dialog may change
            // InputDataLength and the old XML must reflect the state before editing.
            int oldInputDataLength = InputDataLength;
            var oldXml = GetXElement();
            var result = ShowDialog();
            if (result != Window.Core.FormResult.OK)
            {
                // A cancelled dialog yields null, and this method leaves the ports as they were.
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
            // Growing appends newInputDataLength minus oldInputDataLength unnamed ports; for
            // example, going from 1 to 3 adds two.
            if (oldInputDataLength < newInputDataLength)
            {
                for (int i = 0; i < newInputDataLength - oldInputDataLength; i++)
                {
                    messageList.Add(AddInputPort(string.Empty));
                }
            }
            else if (newInputDataLength < oldInputDataLength)
            {
                // Shrinking removes from the highest index downward; for example, going from 5 to
                // 2 removes indices 4, 3 and 2, so the first newInputDataLength ports remain.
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

        protected virtual Window.Core.FormResult ShowDialog()
        {
            // Presenter and view are both disposed once the modal dialog returns its result.
            using (var presenter = new StLogicalOperator_P_N_1(this, Title, Description))
            {
                using (var window = new StLogicalOperator_V_N_1())
                {
                    presenter.View = window;
                    return presenter.ShowModal();
                }
            }
        }
    }
}
