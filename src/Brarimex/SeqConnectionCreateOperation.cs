/*
 * Records the creation of a sequence connection from a from-port to a to-port. The constructor
 * stores the connection's XML and guid and the guids of both endpoint components and ports. Undo
 * removes the connection by guid. Redo rebuilds it through SeqConnectionHelper from those stored
 * values.
 */
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal class SeqConnectionCreateOperation : BaseOperation
{
    private readonly XElement xElement;
    private readonly DsSeqConnectionGuid connectionGuid;
    private readonly DsComponentGuid toComGuid;
    private readonly DsComponentGuid fromComGuid;
    private readonly DsFromPortGuid fromPortId;
    private readonly DsToPortGuid toPortId;
    private SeqConnectionManager manager;
    private DsComponentCollection components;
    private DsSeqConnectionCollection connections;

    public SeqConnectionCreateOperation(DsSeqConnection seqCon, SeqConnectionManager seqConManager,
        DsComponentCollection componentCollection, DsSeqConnectionCollection seqConnectionCollection)
    {
        manager = seqConManager;
        components = componentCollection;
        connections = seqConnectionCollection;
        // All values are copied from the live connection at construction, so Redo does not need
        // the original object.
        xElement = seqCon.GetXElement();
        connectionGuid = seqCon.Guid;
        // For each end, the component guid is stored next to the port guid because the helper
        // finds the component first and then the port inside it.
        toComGuid = seqCon.ToPort.ParentComponent.ComponentGuid;
        fromComGuid = seqCon.FromPort.ParentComponent.ComponentGuid;
        toPortId = seqCon.ToPort.ToPortGuid;
        fromPortId = seqCon.FromPort.FromPortGuid;
    }

    public void Undo()
    {
        SeqConnectionHelper.RemoveSeqConnection(manager, connections, connectionGuid);
    }

    public void Redo()
    {
        // The helper takes the from side before the to side, which is the reverse of the order in
        // which the fields are assigned.
        SeqConnectionHelper.AddSeqConnection(manager, components, xElement, fromComGuid, fromPortId, toComGuid, toPortId);
    }

    public string GetName()
    {
        return StringDecoder.tu("~[[lZN|PQQZ\\KVPQpOZM^KVPQ");
    }

    public string GetDetail()
    {
        return StringDecoder.tu("");
    }
}
