using Brarimex.Design.Connection;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Wires two ports together. A port holds one connection at most, so a port that is already
    /// wired is refused (null); data fans out through a copy component.
    /// </summary>
    public static class DsComponentConnectionUtils
    {
        /// <summary>
        /// A new data connection from <paramref name="outputPort"/> to <paramref name="inputPort"/>,
        /// owned by the system both components sit in; null when either port is already wired.
        /// </summary>
        public static DsDataConnection ConnectForData(DsOutputPort outputPort, DsInputPort inputPort)
        {
            if (outputPort.DataConnection != null || inputPort.DataConnection != null) {
                return null;
            }
            var connection = new DsDataConnection();
            connection.AddSiblingLink(outputPort);
            connection.AddSiblingLink(inputPort);
            if (outputPort.ParentComponent != null && outputPort.ParentComponent.ParentComponent != null) {
                connection.SetParentLink(outputPort.ParentComponent.ParentComponent);
            }
            return connection;
        }

        /// <summary>
        /// A new sequence connection from <paramref name="toPort"/> to <paramref name="fromPort"/>;
        /// null when either port is already wired.
        /// </summary>
        public static DsSeqConnection ConnectForSeq(DsToPort toPort, DsFromPort fromPort)
        {
            if (toPort.SeqConnection != null || fromPort.SeqConnection != null) {
                return null;
            }
            var connection = new DsSeqConnection();
            connection.AddSiblingLink(toPort);
            connection.AddSiblingLink(fromPort);
            if (toPort.ParentComponent != null && toPort.ParentComponent.ParentComponent != null) {
                connection.SetParentLink(toPort.ParentComponent.ParentComponent);
            }
            return connection;
        }
    }
}
