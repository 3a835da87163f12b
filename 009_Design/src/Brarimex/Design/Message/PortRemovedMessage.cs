using Brarimex.Core.Message;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Message
{
    /// <summary>
    /// A data port was removed from a component at Index. Removing a port also removes its data
    /// connection, which DataConnection holds (null when the port was not connected).
    /// </summary>
    public class PortRemovedMessage : BaseMessage
    {
        private readonly DsComponentGuid mComponentGuid;
        private readonly DsPort mPort;
        private readonly int mIndex;
        private readonly DsDataConnection mDataConnection;

        public PortRemovedMessage(DsComponentGuid componentGuid, DsPort port, int index, DsDataConnection dataConnection)
        {
            this.mComponentGuid = componentGuid;
            this.mPort = port;
            this.mIndex = index;
            this.mDataConnection = dataConnection;
        }

        public DsComponentGuid ComponentGuid
        {
            get { return this.mComponentGuid; }
        }

        public DsPort Port
        {
            get { return this.mPort; }
        }

        public int Index
        {
            get { return this.mIndex; }
        }

        public DsDataConnection DataConnection
        {
            get { return this.mDataConnection; }
        }
    }
}
