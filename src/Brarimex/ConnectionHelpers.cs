/*
 * Rebuilds and removes data and sequence connections from stored identifiers. The add methods
 * construct a connection object from saved XML and find both endpoint components by guid in the
 * component collection. They then take the matching port from each component, link the connection
 * to both ports and register it with the manager. The remove methods find the live connection by
 * guid and hand it to the manager.
 */
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.EditorDev.Manager;

internal static class DataConnectionHelper
{
    static public void AddDataConnection(DataConnectionManager dataConManager, DsComponentCollection comCollection, System.Xml.Linq.XElement elem, Brarimex.Design.Component.Base.DsComponentGuid inputPortComGuid, Brarimex.Design.Port.Input.DsInputPortGuid inputPortGuid, DsComponentGuid outputPortComGuid, Brarimex.Design.Port.Output.DsOutputPortGuid outputPortGuid)
    {
        // The connection is rebuilt from XML only, and its ports are then attached by guid, so the
        // endpoint components must already be back in the collection; when several operations are
        // undone or redone together, component additions have to run before the connection
        // additions that depend on them.
        var con = new DsDataConnection(elem);

        DsComponentImpl inputCom = comCollection.FindByGuid(inputPortComGuid);
        DsComponentImpl outputCom = comCollection.FindByGuid(outputPortComGuid);

        // The port guid wrapper is unwrapped to its PortGuid because the port collections are
        // keyed by that value.
        var inputPort = inputCom.InputPortCollection.GetPort(inputPortGuid.PortGuid);
        var outputPort = outputCom.OutputPortCollection.GetPort(outputPortGuid.PortGuid);

        con.AddSiblingLink(inputPort);
        con.AddSiblingLink(outputPort);

        // The manager receives the connection only after both sibling links are in place.
        dataConManager.AddDataConnection(con);
    }

    public static void RemoveDataConnection(DataConnectionManager dataConManager, DsDataConnectionCollection dataConnectionCollection, DsDataConnectionGuid guid)
    {
        var con = dataConnectionCollection.FindByGuid(guid);
        dataConManager.RemoveDataConnection(con);
    }
}

internal static class SeqConnectionHelper
{
    public static void AddSeqConnection(SeqConnectionManager seqConManager, DsComponentCollection comCollection, System.Xml.Linq.XElement elem, Brarimex.Design.Component.Base.DsComponentGuid fromPortComGuid, Brarimex.Design.Port.From.DsFromPortGuid fromPortGuid, DsComponentGuid toPortComGuid, Brarimex.Design.Port.To.DsToPortGuid toPortGuid)
    {
        var con = new DsSeqConnection(elem);

        DsComponentImpl toCom = comCollection.FindByGuid(toPortComGuid);
        DsComponentImpl fromCom = comCollection.FindByGuid(fromPortComGuid);

        // Sequence ports are reached through the component's Data, while data ports in
        // AddDataConnection come straight from the component.
        var toPort = toCom.Data.ToPortCollection.GetPort(toPortGuid.PortGuid);
        var fromPort = fromCom.Data.FromPortCollection.GetPort(fromPortGuid.PortGuid);

        con.AddSiblingLink(toPort);
        con.AddSiblingLink(fromPort);

        seqConManager.AddSeqConnection(con);
    }

    public static void RemoveSeqConnection(SeqConnectionManager seqConManager, DsSeqConnectionCollection seqConnectionCollection, DsSeqConnectionGuid guid)
    {
        var con = seqConnectionCollection.FindByGuid(guid);
        seqConManager.RemoveSeqConnection(con);
    }
}
