/*
 * Design-time DEMUX component whose number of output ports is a user-edited property saved as an
 * OutputDataLength XML element. A new component starts with two output ports and a length of 2.
 * Double-clicking opens the edit dialog through DemuxEditFormController; after OK, output ports
 * are added or removed to match the new length, and the resulting messages are returned together
 * with an update message holding the old and new XML. At run time it produces a TsDemux over the
 * input and output connections.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Design.Container;
using Brarimex.Design.Data;
using Brarimex.Design.EditForm;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Data.Display;
using Brarimex.Design.Message;
using Brarimex.Window.Core;
using Brarimex.Core.Message;
using Brarimex.Utility.Cast;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Demux
{
    public class DsDemux : DsSimpleComponent_1_N
    {
        public override string TypeName
        {
            get
            {
                return "DEMUX";
            }
        }

        public override int DefaultWidth
        {
            get
            {
                return 84;
            }
        }

        /// <summary>
        /// Count that the edit dialog reads and writes; DoubleClick brings the output ports in line
        /// with it after an OK, but Initialize(data) only sets the number and adds no ports.
        /// </summary>
        private Int32 outputDataLength;
        internal Int32 OutputDataLength
        {
            get
            {
                return outputDataLength;
            }
            set
            {
                outputDataLength = value;
            }
        }

        /// <summary>
        /// Name shared by Initialize and DataToXElement, so the saved element is read back under
        /// the same name.
        /// </summary>
        private struct PropertyNames
        {
            internal const String OutputDataLength = "OutputDataLength";
        }

        /// <summary>
        /// Only elements named OutputDataLength are used; if several appear the last one wins, and
        /// if none appears the current value stays. The conversion is handed a delegate that
        /// returns 2 whatever string it gets, the same count Initialize_1_N starts with.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach(var xElem in data)
            {
                if(xElem.Name == PropertyNames.OutputDataLength)
                {
                    OutputDataLength = CastUtils.ToInt32(xElem.Value, s => 2);
                }
            }
        }

        /// <summary>
        /// Length and XML are captured before the dialog because the presenter's Save changes
        /// OutputDataLength as the dialog closes. A cancelled dialog returns null and no ports
        /// change. After OK the port messages come first and the update message comes last; for
        /// example, going from 2 to 4 yields two add messages, then the update.
        /// </summary>
        public override BaseMessage DoubleClick()
        {
            Int32 oldLength = OutputDataLength;
            XElement oldXElem = GetXElement();
            FormResult result = ShowDialog();
            Boolean dialogOK = (result == FormResult.OK);
            if(!dialogOK)
            {
                return null;
            }

            var messageCollection = new MessageCollection();
            {
                var messageList = UpdateOutputPorts(oldLength, OutputDataLength);
                foreach(var message in messageList)
                {
                    messageCollection.Add(message);
                }
                messageCollection.Add(
                    new UpdateComponentMessage(oldXElem, GetXElement()));
            }
            return messageCollection;
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            var list = new List<XElement>();
            list.Add(new XElement(PropertyNames.OutputDataLength,
                OutputDataLength));
            return list;
        }

        /// <summary>
        /// Returns one message per added or removed port and returns an empty list when the counts
        /// are equal; new ports are appended at the end.
        /// </summary>
        internal IEnumerable<BaseMessage> UpdateOutputPorts(Int32 oldLength, Int32 newLength)
        {
            var list = new List<BaseMessage>();

            if(oldLength == newLength)
            {
                return list;
            }
            else if(oldLength < newLength)
            {
                for(var i = 0; i < newLength - oldLength; ++i)
                {
                    list.Add(AddOutputPort("Output"));
                }
            }
            else if(newLength < oldLength)
            {
                // Removal starts at the highest index and moves down: going from 4 to 2 removes
                // index 3, then index 2, leaving ports 0 and 1, so the indices still to be removed
                // never shift.
                Int32 index = oldLength - 1;
                for(var i = 0; i < oldLength - newLength; ++i)
                {
                    list.Add(RemoveOutputPort(index));
                    --index;
                }
            }

            return list;
        }

        /// <summary>
        /// Starts with two output ports and a matching OutputDataLength of 2.
        /// </summary>
        protected override void Initialize_1_N()
        {
            AddOutputPort("出力1");
            AddOutputPort("出力2");
            OutputDataLength = 2;
        }

        /// <summary>
        /// The presenter is attached to the view before the modal ShowDialog call, the result is
        /// read once the view has closed, and both are disposed on leaving; being virtual, it can
        /// be overridden to supply a result without a form.
        /// </summary>
        protected virtual FormResult ShowDialog()
        {
            using(var presenter = new DemuxEditFormController(this))
            using(var view = new StDemux_V())
            {
                presenter.View = view;
                view.ShowDialog();
                return view.Result;
            }
        }

        protected override TsTask GetTask(TsDataStoreGuid inputConnection, IEnumerable<TsDataStoreGuid> outputConnectionList)
        {
            return new TsDemux(DefinitionPath, inputConnection, outputConnectionList);
        }
    }
}
