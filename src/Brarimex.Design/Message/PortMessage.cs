using Brarimex.Core.Message;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Message
{
    /// <summary>
    /// What the port added and port removed messages share: the component, the data port and its
    /// Index. Neither derives from the other, since receivers tell them apart by type.
    /// </summary>
    public abstract class PortMessage : BaseMessage
    {
        private readonly DsComponentGuid mComponentGuid;
        private readonly DsPort mPort;
        private readonly int mIndex;

        protected PortMessage(DsComponentGuid componentGuid, DsPort port, int index)
        {
            this.mComponentGuid = componentGuid;
            this.mPort = port;
            this.mIndex = index;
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
    }
}
