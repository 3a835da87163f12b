/*
 * Design-time multiplexer component with an adjustable number of input ports and the single output
 * supplied by its base class. It starts with two inputs named in0 and in1, and saves and loads the
 * input count as an InputDataLength XML element. Double-clicking opens an edit dialog through
 * MuxEditForm; if the user confirms, it returns messages that add or remove ports to match the new
 * count, plus an update message holding the component's XML before and after. GetTask builds a
 * TsMux from the connected data store GUIDs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using Brarimex.Core;
using Brarimex.Core.Message;
using Brarimex.Design.Component.Mux;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Connection;
using Brarimex.Design.EditForm;
using Brarimex.Design.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Port.Input;
using Brarimex.Utility.Cast;
using Brarimex.Window.Core;

namespace Brarimex.Design.Component.Mux
{
    public class DsMux : DsSimpleComponent_N_1
    {
        /// <summary>
        /// Holds the number of input ports. DoubleClick keeps the ports in step with it through
        /// ResizeInputPorts, but Initialize(data) changes only this value and not the ports.
        /// </summary>
        private int _inputDataLength;

        public override string TypeName
        {
            get
            {
                return "mux";
            }
        }

        public override int DefaultWidth
        {
            get
            {
                return 84;
            }
        }

        internal int InputDataLength
        {
            get
            {
                return this._inputDataLength;
            }
            set
            {
                this._inputDataLength = value;
            }
        }

        private struct PropertyNames
        {
            internal const string InputDataLength = "InputDataLength";
        }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (var xd in data)
            {
                // Only the element named InputDataLength is read; any other element in the data is
                // ignored.
                if (xd.Name == PropertyNames.InputDataLength)
                {
                    this.InputDataLength = CastUtils.ToInt32(xd.Value, i => 2);
                }
            }
        }

        public override BaseMessage DoubleClick()
        {
            // The old count and XML are captured before the dialog runs, because saving the dialog
            // overwrites InputDataLength; the old count is needed to work out which ports to add
            // or remove.
            var oldValue = this.InputDataLength;
            var beforeX = GetXElement();
            var result = this.ShowDialog();

            if (result != FormResult.OK)
            {
                return null;
            }

            var messageList = new MessageCollection();

            foreach (var message in ResizeInputPorts(oldValue, this.InputDataLength))
            {
                messageList.Add(message);
            }

            var afterX = GetXElement();
            BaseMessage updateComponentMessage = new UpdateComponentMessage(beforeX, afterX);
            messageList.Add(updateComponentMessage);

            return messageList;
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            var xelementList = new List<XElement>();

            xelementList.Add(new XElement(
                PropertyNames.InputDataLength,
                InputDataLength));

            return xelementList;
        }

        internal IEnumerable<BaseMessage> ResizeInputPorts(int before, int after)
        {
            List<BaseMessage> messageList = new List<BaseMessage>();

            if (before == after)
            {
                return messageList;
            }

            if (before < after)
            {
                // ポートを追加
                for (int i = 0; i < after - before; i++)
                {
                    // New ports continue the existing numbering: going from 2 to 4 adds in2 and
                    // in3.
                    messageList.Add(this.AddInputPort("in" + (before + i)));
                }
            }
            else if (after < before)
            {
                // ポートを削除
                int index = before - 1;
                // Ports are removed from the highest index downward: going from 4 to 2 removes
                // index 3 and then index 2, so the ports that remain keep their indices.
                for (int i = 0; i < before - after; i++)
                {
                    messageList.Add(this.RemoveInputPort(index));
                    index--;
                }
            }

            return messageList;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize_N_1()
        {
            // The two default ports match the starting InputDataLength of 2.
            this.AddInputPort("in0");
            this.AddInputPort("in1");
            this.InputDataLength = 2;
        }

        protected virtual FormResult ShowDialog()
        {
            // The edit form is given the dialog as its View; the dialog's Result decides whether
            // DoubleClick applies any changes.
            using (var editForm = new MuxEditForm(this))
            {
                using (var dialog = new MuxInputForm())
                {
                    editForm.View = dialog;
                    dialog.ShowDialog();
                    return dialog.Result;
                }
            }
        }

        protected override TsTask GetTask(IEnumerable<TsDataStoreGuid> inputConnectionList, TsDataStoreGuid outputConnection)
        {
            // The input GUIDs come in input-port order, so TsMux input i corresponds to port
            // in{i}.
            return new TsMux(this.DefinitionPath, inputConnectionList, outputConnection);
        }
    }
}

/// <summary>
/// Moves InputDataLength between the mux component and the dialog view: Load fills the view from
/// the component and Save writes the view's value back.
/// </summary>
internal class MuxEditForm : DsEditForm_P<IInputLengthEditForm, DsMux>
{
    public MuxEditForm(DsMux com)
        : base(com)
    {
    }

    public override void Load()
    {
        View.Initialize();
        View.InputDataLength = Component.InputDataLength;
    }

    public override void Save()
    {
        Component.InputDataLength = View.InputDataLength;
    }
}
