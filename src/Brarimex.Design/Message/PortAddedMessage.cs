using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Message
{
    /// <summary>
    /// A data port was added to a component at Index (the component's AddInputPort, InsertInputPort
    /// and the output equivalents return it).
    /// </summary>
    public class PortAddedMessage : PortMessage
    {
        public PortAddedMessage(DsComponentGuid componentGuid, DsPort port, int index)
            : base(componentGuid, port, index)
        {
        }
    }
}
