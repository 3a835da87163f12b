using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;

namespace Brarimex.Design.Message
{
    /// <summary>
    /// A data port was removed from a component at Index. Removing a port also removes its data
    /// connection, which DataConnection holds (null when the port was not connected). The message is
    /// built before the port goes, as the port's disposal unlinks both ends of the connection, so it
    /// keeps the connection's XML and the GUIDs of its ends that undoing the removal needs.
    /// </summary>
    public class PortRemovedMessage : PortMessage
    {
        private readonly DsDataConnection mDataConnection;
        private readonly XElement mConnectionElement;
        private readonly DsComponentGuid mInputComponentGuid;
        private readonly DsInputPortGuid mInputPortGuid;
        private readonly DsComponentGuid mOutputComponentGuid;
        private readonly DsOutputPortGuid mOutputPortGuid;

        public PortRemovedMessage(DsComponentGuid componentGuid, DsPort port, int index, DsDataConnection dataConnection)
            : base(componentGuid, port, index)
        {
            this.mDataConnection = dataConnection;
            if (dataConnection != null) {
                this.mConnectionElement = dataConnection.GetXElement();
                this.mInputComponentGuid = dataConnection.InputPort.ParentComponent.ComponentGuid;
                this.mInputPortGuid = dataConnection.InputPort.InputPortGuid;
                this.mOutputComponentGuid = dataConnection.OutputPort.ParentComponent.ComponentGuid;
                this.mOutputPortGuid = dataConnection.OutputPort.OutputPortGuid;
            }
        }

        public DsDataConnection DataConnection
        {
            get { return this.mDataConnection; }
        }

        public XElement ConnectionElement
        {
            get { return this.mConnectionElement; }
        }

        public DsComponentGuid InputComponentGuid
        {
            get { return this.mInputComponentGuid; }
        }

        public DsInputPortGuid InputPortGuid
        {
            get { return this.mInputPortGuid; }
        }

        public DsComponentGuid OutputComponentGuid
        {
            get { return this.mOutputComponentGuid; }
        }

        public DsOutputPortGuid OutputPortGuid
        {
            get { return this.mOutputPortGuid; }
        }
    }
}
