using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Task;
using Brarimex.Task.Base;

namespace Brarimex.Design.Component.Input
{
    /// <summary>
    /// Input node of a system; its PortNumber is 1-based and selects the parent's input port at
    /// index PortNumber - 1, whose data it passes on inside the system. Counterpart of DsOutput.
    /// </summary>
    public class DsInput : DsComponentImpl
    {
        private struct PropertyNames
        {
            public const string PortNumber = "PortNumber";
        }

        private int mPortNumber;

        public override string TypeName
        {
            get { return DefinitionDesignConstants.TypeName.Input; }
        }

        public override bool IsInput
        {
            get { return true; }
        }

        public int PortNumber
        {
            get { return mPortNumber; }
            set { mPortNumber = value; }
        }

        public override IEnumerable<DetailForm.DetailInfo> DetailInfoList
        {
            get
            {
                var dis = base.DetailInfoList.ToList();
                dis.Add(new DetailForm.DetailInfo("ポート番号", PortNumber.ToString()));
                return dis;
            }
        }

        /// <summary>
        /// A new node takes the parent's input port count as its number; the parent link has
        /// already added the port it feeds from.
        /// </summary>
        public override void Initialize()
        {
            PortNumber = Data.ParentComponent.InputPortCollection.Count;

            AddOutputPort("");

            UpdateTypeImage();
        }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (XElement element in data)
            {
                int pn;
                if (element.Name == PropertyNames.PortNumber && int.TryParse(element.Value, out pn))
                {
                    PortNumber = pn;
                }
            }

            UpdateTypeImage();
        }

        /// <summary>
        /// As DsOutput: a node whose number another input node already holds moves to the parent's
        /// port count.
        /// </summary>
        public override void PostInitialize()
        {
            base.PostInitialize();

            foreach (var d in Data.ParentComponent.ChildInputList.OfType<DsInput>())
            {
                if (this != d && PortNumber == d.PortNumber)
                {
                    PortNumber = Data.ParentComponent.InputPortCollection.Count;
                    UpdateTypeImage();
                }
            }
        }

        public void UpdateTypeImage()
        {
            InitializeTypeImage(PortNumber.ToString());
        }

        public Port.Input.DsInputPort GetParentInputPort()
        {
            return Data.ParentComponent.InputPortCollection.GetPort(PortNumber - 1);
        }

        public override TsTask GetTask()
        {
            var parentGuid = GetParentInputPort().DataConnection.DataStoreGuid;
            var outputGuid = OutputPortCollection.GetPort(0).DataConnection.DataStoreGuid;

            return new TsInput(DefinitionPath, parentGuid, outputGuid, TsAppContext.TsCreateFunction, TsAppContext.TsCopyFunction);
        }

        public override IEnumerable<XElement> DataToXElement()
        {
            return new List<XElement>
            {
                new XElement(PropertyNames.PortNumber, PortNumber),
            };
        }
    }
}
