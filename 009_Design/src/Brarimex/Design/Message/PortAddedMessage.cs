using Brarimex.Core.Message;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Message
{
    /// <summary>
    /// A data port was added to a component at Index (the component's AddInputPort, InsertInputPort
    /// and the output equivalents return it).
    /// </summary>
    public class PortAddedMessage : BaseMessage
    {
        private readonly DsComponentGuid mComponentGuid;
        private readonly DsPort mPort;
        private readonly int mIndex;

        public PortAddedMessage(DsComponentGuid componentGuid, DsPort port, int index)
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
