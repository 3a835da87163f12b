/*
 * Links a component's ports into connections that already exist: each port's saved connection GUID
 * is looked up in the given collection, and the port is added to the match as a sibling link. Data
 * connections take input and output ports, and sequence connections take from and to ports; a port
 * whose GUID matches nothing stays unlinked.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Links a component's ports to the connections their saved connection GUIDs name.
    /// </summary>
    public static class DsConnectionUtils
    {
        public static void SetUpDataConnection(DsComponentData data, DsDataConnectionCollection connections)
        {
            // Each end is linked from its own component, so a connection has both its ports only
            // after this has run for both components.
            foreach (var port in data.InputPortCollection) {
                var connection = connections.FindByGuid(port.DataConnectionGuid);
                if (connection != null) {
                    connection.AddSiblingLink(port);
                }
            }
            foreach (var port in data.OutputPortCollection) {
                var connection = connections.FindByGuid(port.DataConnectionGuid);
                if (connection != null) {
                    connection.AddSiblingLink(port);
                }
            }
        }

        public static void SetUpSeqConnection(DsComponentData data, DsSeqConnectionCollection connections)
        {
            foreach (var port in data.FromPortCollection) {
                var connection = connections.FindByGuid(port.SeqConnectionGuid);
                if (connection != null) {
                    connection.AddSiblingLink(port);
                }
            }
            foreach (var port in data.ToPortCollection) {
                var connection = connections.FindByGuid(port.SeqConnectionGuid);
                if (connection != null) {
                    connection.AddSiblingLink(port);
                }
            }
        }
    }
}
