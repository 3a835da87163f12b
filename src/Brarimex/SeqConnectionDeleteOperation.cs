/*
 * Records the deletion of a sequence connection as the reverse of creating one. The constructor
 * stores the connection's XML, guid and endpoint component and port guids while the connection is
 * still live. Undo rebuilds and registers the connection through SeqConnectionHelper. Redo removes
 * it by guid.
 */
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal class SeqConnectionDeleteOperation : BaseOperation
{
    private readonly XElement xElement;
    private readonly DsSeqConnectionGuid connectionGuid;
    private readonly DsComponentGuid toComGuid;
    private readonly DsComponentGuid fromComGuid;
    private readonly DsFromPortGuid fromPortId;
    private readonly DsToPortGuid toPortId;
    private DsComponentCollection components;
    private DsSeqConnectionCollection connections;
    private SeqConnectionManager manager;

    public SeqConnectionDeleteOperation(SeqConnectionManager seqConManager, DsComponentCollection componentCollection,
        DsSeqConnectionCollection seqConnectionCollection, DsSeqConnection seqCon)
    {
        manager = seqConManager;
        components = componentCollection;
        connections = seqConnectionCollection;
        // This has to run before the connection is removed, because the endpoint guids are read
        // through its ports.
        xElement = seqCon.GetXElement();
        connectionGuid = seqCon.Guid;
        toComGuid = seqCon.ToPort.ParentComponent.ComponentGuid;
        fromComGuid = seqCon.FromPort.ParentComponent.ComponentGuid;
        toPortId = seqCon.ToPort.ToPortGuid;
        fromPortId = seqCon.FromPort.FromPortGuid;
    }

    public void Undo()
    {
        // Both endpoint components must be in components when this runs, since the helper finds
        // them by guid.
        SeqConnectionHelper.AddSeqConnection(manager, components, xElement, fromComGuid, fromPortId, toComGuid, toPortId);
    }

    public void Redo()
    {
        SeqConnectionHelper.RemoveSeqConnection(manager, connections, connectionGuid);
    }

    public string GetName()
    {
        return StringDecoder.tu("mZRPIZ|PQQZ\\KVPQpOZM^KVPQ");
    }

    public string GetDetail()
    {
        return StringDecoder.tu("");
    }
}
