using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Message
{
    /// <summary>
    /// A data port was removed from a component at Index. Removing a port also removes its data
    /// connection, which DataConnection holds (null when the port was not connected).
    /// </summary>
    public class PortRemovedMessage : PortMessage
    {
        private readonly DsDataConnection mDataConnection;

        public PortRemovedMessage(DsComponentGuid componentGuid, DsPort port, int index, DsDataConnection dataConnection)
            : base(componentGuid, port, index)
        {
            this.mDataConnection = dataConnection;
        }

        public DsDataConnection DataConnection
        {
            get { return this.mDataConnection; }
        }
    }
}
