/*
 * Base for design-side operators with a user-set number of inputs. InputDataLength is the
 * persisted input count. It is read from XML in Initialize or from a parameter dictionary, written
 * back by DataToXElement, and edited through the StMathOperator dialog. When the dialog closes
 * with anything but Cancel, DoubleClick turns the change in count into port add or remove messages
 * followed by a component update message.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using Brarimex.Design.Component.Simple;
using Brarimex.Core.Message;
using Brarimex.Design.Message;
using Brarimex.Utility.Cast;
using Brarimex.Design.EditForm;
using Brarimex.Window.Core;
using Brarimex.Window.BaseForm;

namespace Brarimex.Component.Math
{
    public abstract class DsMathOperator : DsSimpleComponent_N_1
    {
        /// <summary>
        /// Holds the one name shared by the XML element and the parameter key, so reading and
        /// writing use the same name.
        /// </summary>
        private struct Property
        {
            internal const string InputDataLength = "InputDataLength";
        }

        internal abstract string Title { get; }
        internal abstract string Description { get; }

        internal int InputDataLength { get; set; }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (XElement xElement in data)
            {
                if (xElement.Name == Property.InputDataLength)
                {
                    // Only the element with this name is read. If it is absent, the count keeps
                    // its current value, and if it repeats, the last one wins. The fallback yields
                    // 2, the count a new component starts with.
                    InputDataLength = CastUtils.ToInt32(xElement.Value, x => 2);
                }
            }
        }

        public override BaseMessage DoubleClick()
        {
            // The count and XML are captured before the dialog because the presenter's Save writes
            // the new count straight into this component.
            var oldInputDataLength = InputDataLength;

            XElement oldXml = GetXElement();
            FormResult result = ShowDialog();
            bool isCancel = result == FormResult.Cancel;

            if (isCancel == true)
            {
                return null;
            }

            var output = new MessageCollection();
            // The port messages come first, then the component update, which carries the XML from
            // before and after the edit.
            foreach (var message in UpdateDataInputMessage(oldInputDataLength, InputDataLength))
            {
                output.Add(message);
            }
            output.Add(new UpdateComponentMessage(oldXml, GetXElement()));

            return output;
        }

        public override void SetParameter(IDictionary<string, string> paramList)
        {
            foreach (KeyValuePair<string, string> param in paramList)
            {
                if (param.Key == Property.InputDataLength)
                {
                    // Only the property changes here, and no ports are added or removed.
                    InputDataLength = CastUtils.ToInt32(param.Value, x => 2);
                }
            }
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            var output = new List<XElement>();

            output.Add(new XElement(Property.InputDataLength, InputDataLength));

            return output;
        }

        internal IEnumerable<BaseMessage> UpdateDataInputMessage(int oldInputDataLength, int newInputDataLength)
        {
            var output = new List<BaseMessage>();

            if (oldInputDataLength == newInputDataLength)
            {
                return output;
            }
            
            if (oldInputDataLength < newInputDataLength)
            {
                for (var i = 0; i < (newInputDataLength - oldInputDataLength); i++)
                {
                    output.Add(AddInputPort(""));
                }
            }
            else if (newInputDataLength < oldInputDataLength)
            {
                // Ports are removed from the highest index down, so the lower ports keep their
                // indices. Going from 5 to 3 removes port 4 and then port 3.
                var portNum = oldInputDataLength - 1;
                for (var i = 0; i < (oldInputDataLength - newInputDataLength); i++)
                {
                    output.Add(RemoveInputPort(portNum));
                    portNum--;
                }
            }

            return output;
        }

        protected override void Initialize_N_1()
        {
            AddInputPort("");
            AddInputPort("");

            // The count is set to 2 to match the two ports added above.
            InputDataLength = 2;
        }

        protected virtual FormResult ShowDialog()
        {
            using (var p = new StMathOperator_P(this, Title, Description))
            {
                using (var v = new StMathOperator_V())
                {
                    p.View = v;
                    return p.ShowModal();
                }
            }
        }
    }
}
