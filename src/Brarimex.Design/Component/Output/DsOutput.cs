/*
 * Models an output node inside a parent component: its port number ties it to one of the parent's
 * output ports, is saved as XML and is used to build a TsOutput task that runs from the node's
 * input port to that parent port. When the number is edited in the dialog, the other output nodes
 * in between are shifted by one to close the gap. The parent's output ports are then re-sorted to
 * match, and each change is returned as an UpdateComponentMessage. PostInitialize moves this node
 * to a new number if another output node already uses its number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Core.Message;
using Brarimex.Task.Base;
using System.Xml.Linq;
using Brarimex.Task;
using Brarimex.Design.Message;
using Brarimex.Utility;
using Brarimex.Window.Core;

namespace Brarimex.Design.Component.Output
{
    public class DsOutput : DsComponentImpl
    {
        private struct Constants
        {
            public const int DefaultPort = 0;
        }

        private struct PropertyNames
        {
            public const string PortNumber = "PortNumber";
        }

        /// <summary>
        /// Port numbers are 1-based against the parent's port list: GetParentOutputPort reads index
        /// PortNumber - 1.
        /// </summary>
        private int mPortNumber;

        public override string TypeName
        {
            get { return DefinitionDesignConstants.TypeName.Output; }
        }

        public override bool IsOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the port number.
        /// </summary>
        /// <value>The port number.</value>
        public int PortNumber
        {
            get
            {
                return mPortNumber;
            }

            set
            {
                mPortNumber = value;
            }
        }

        /// <summary>
        /// Adds a port number row after the rows supplied by the base class.
        /// </summary>
        public override IEnumerable<DetailForm.DetailInfo> DetailInfoList
        {
            get
            {
                var dis = base.DetailInfoList.ToList();

                dis.Add(new DetailForm.DetailInfo("ポート番号", PortNumber.ToString()));

                return dis;
            }
        }

        public override void Initialize()
        {
            // A new node takes the parent's current output port count as its number, so with three
            // ports it becomes 3.
            PortNumber = Data.ParentComponent.OutputPortCollection.Count;

            // This single input port is the one GetTask later reads as index 0.
            AddInputPort("");

            InitializeTypeImage();
        }

        /// <summary>
        /// Restores PortNumber from the elements written by DataToXElement; a missing or
        /// non-integer value leaves the current number unchanged.
        /// </summary>
        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (XElement element in data)
            {
                if (element.Name == PropertyNames.PortNumber)
                {
                    int pn;
                    var ret = int.TryParse(element.Value, out pn);

                    if (ret)
                    {
                        PortNumber = pn;
                    }
                }
            }

            InitializeTypeImage();
        }

        public void UpdateTypeImage()
        {
            InitializeTypeImage(PortNumber.ToString());
        }

        public override void PostInitialize()
        {
            base.PostInitialize();

            // If another output node has the same number, this one moves to the parent's output
            // port count; for example, two nodes both at 2 with four ports puts this one at 4. The
            // loop then keeps comparing the remaining nodes against the new number.
            foreach (var dso in Data.ParentComponent.ChildOutputList)
            {
                if (dso is DsOutput)
                {
                    var d = dso as DsOutput;

                    if (this != d && PortNumber == d.PortNumber)
                    {
                        PortNumber = Data.ParentComponent.OutputPortCollection.Count;

                        InitializeTypeImage();
                    }
                }
            }
        }

        public override BaseMessage DoubleClick()
        {
            // The number, the XML and each output's current parent port are captured before the
            // dialog, because the presenter's Save writes the new number straight into PortNumber.
            // The port lookup depends on PortNumber, so it must run while every number is still
            // the old one.
            var org = PortNumber;
            var element = GetXElement();
            var oldPorts = GetAllOutputs().ToDictionary(x => x, x => x.GetParentOutputPort());

            using var editor = new DsOutput_P(this);
            var view = new StOutput_V();
            editor.View = view;
            view.ShowDialog();

            var ret = view.Result == FormResult.OK;

            // A cancelled dialog or an unchanged number returns null, and the other outputs and
            // the parent ports are left untouched.
            if (!ret) return null;

            var modified = PortNumber;

            if (org == modified) return null;

            InitializeTypeImage(modified.ToString());

            var oldPCom = Data.ParentComponent.Component.GetXElement();

            var retMsg = new MessageCollection();

            var outputList = GetOtherOutputs();

            // Moving to a higher number pulls the nodes in between down by one, and moving lower
            // pushes them up. Example with outputs 1 to 4: moving this node from 2 to 4 makes Down
            // turn 3 into 2 and 4 into 3; moving it from 3 to 1 makes Up turn 1 into 2 and 2 into
            // 3.
            if (org < modified)
            {
                retMsg.AddRange(Down(org, modified, outputList));
            }
            else
            {
                retMsg.AddRange(Up(org, modified, outputList));
            }

            // The messages come in this order: shifted siblings, this node, a reload of the
            // parent, then the parent's port reorder.
            retMsg.Add(new UpdateComponentMessage(element, GetXElement()));

            retMsg.Add(new Message.ReloadSystemMessage(Data.ParentComponent.ComponentGuid));

            retMsg.Add(ChangeParentOrders(Data.ParentComponent, GetAllOutputs(), oldPorts, oldPCom));

            return retMsg;
        }

        /// <summary>
        /// Reorders the parent's output ports to follow the outputs' port numbers; the list is
        /// sorted in place. oldPorts holds each output's port as it was found by its old number.
        /// </summary>
        private static BaseMessage ChangeParentOrders(DsComponentData pcd, List<DsOutput> outputList, Dictionary<DsOutput, Port.Output.DsOutputPort> oldPorts, XElement oldElement)
        {
            outputList.Sort((dsOutput1, dsOutput2) =>
            {
                if (dsOutput1.PortNumber < dsOutput2.PortNumber) return -1;
                if (dsOutput1.PortNumber > dsOutput2.PortNumber) return 1;

                return 0;
            });

            var orders = new List<Port.Output.DsOutputPortGuid>();

            // The ports were taken before renumbering: GetParentOutputPort would now find each
            // output's port by its new number, which is the order already there.
            outputList.ForEach(dsOutput => orders.Add(oldPorts[dsOutput].OutputPortGuid));

            pcd.SortOutputPort(orders);

            return new UpdateComponentMessage(oldElement, pcd.Component.GetXElement());
        }

        /// <summary>
        /// Each sibling whose number lies in the inclusive range from modified to org is
        /// incremented, and each one gets a before/after XML pair and a refreshed image.
        /// </summary>
        private static List<BaseMessage> Up(int org, int modified, List<DsOutput> outputList)
        {
            var retMsg = new List<BaseMessage>();

            foreach (var dso in outputList.Where(x => modified <= x.PortNumber && x.PortNumber <= org))
            {
                var element = dso.GetXElement();

                dso.PortNumber += 1;

                var newElement = dso.GetXElement();

                dso.InitializeTypeImage();

                retMsg.Add(new UpdateComponentMessage(element, newElement));
            }

            return retMsg;
        }

        /// <summary>
        /// This is the mirror of Up: siblings in the inclusive range from org to modified are
        /// decremented.
        /// </summary>
        private static List<BaseMessage> Down(int org, int modified, List<DsOutput> outputList)
        {
            var retMsg = new List<BaseMessage>();

            foreach (var dso in outputList.Where(x => org <= x.PortNumber && x.PortNumber <= modified))
            {
                var element = dso.GetXElement();

                dso.PortNumber -= 1;

                var newElement = dso.GetXElement();

                dso.InitializeTypeImage();

                retMsg.Add(new UpdateComponentMessage(element, newElement));
            }

            return retMsg;
        }

        /// <summary>
        /// Every output node of the parent, this one included, unsorted; ChangeParentOrders sorts it.
        /// </summary>
        private List<Component.Output.DsOutput> GetAllOutputs()
        {
            return Data.ParentComponent.ChildOutputList.Where(x => x is DsOutput).Select(y => y as DsOutput).ToList();
        }

        /// <summary>
        /// Leaving this node out keeps Up and Down from shifting the node that was just edited.
        /// </summary>
        private List<DsOutput> GetOtherOutputs()
        {
            return Data.ParentComponent.ChildOutputList.Where(x => x is DsOutput && x != this).Select(y => y as DsOutput).ToList();
        }

        public Port.Output.DsOutputPort GetParentOutputPort()
        {
            return Data.ParentComponent.OutputPortCollection.GetPort(PortNumber - 1);
        }

        /// <summary>
        /// Connects the task from the data store on this node's first input port to the store on
        /// the parent's output port that matches PortNumber. The create and copy functions come
        /// from the application context.
        /// </summary>
        public override TsTask GetTask()
        {
            var opod = GetParentOutputPort();
            var ipd = InputPortCollection.GetPort(0);

            var outputGuid = opod.DataConnection.DataStoreGuid;
            var inputGuid = ipd.DataConnection.DataStoreGuid;
            var createFunc = TsAppContext.TsCreateFunction;
            var copyFunc = TsAppContext.TsCopyFunction;

            return new TsOutput(DefinitionPath, inputGuid, outputGuid, createFunc, copyFunc);
        }

        /// <summary>
        /// Saves PortNumber as a single element, which Initialize(IEnumerable&lt;XElement&gt;)
        /// reads back.
        /// </summary>
        public override IEnumerable<XElement> DataToXElement()
        {
            return new List<XElement>
            {
                new XElement(PropertyNames.PortNumber, PortNumber),
            };
        }

        /// <summary>
        /// The type image shows the port number as text.
        /// </summary>
        internal void InitializeTypeImage()
        {
            InitializeTypeImage(PortNumber.ToString());
        }
    }
}
