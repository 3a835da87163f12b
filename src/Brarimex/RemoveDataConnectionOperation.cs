/*
 * Records the removal of a data connection so that it can be undone and redone. The operation
 * keeps the connection's XML and guid, plus the guid of each endpoint component and port. Undo
 * rebuilds and registers the connection through DataConnectionHelper. Redo removes it again by
 * guid. The second constructor takes these values directly instead of reading them from a live
 * connection.
 */
using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal class RemoveDataConnectionOperation : BaseOperation
{
    private readonly XElement xElement;
    private readonly DsDataConnectionGuid connectionGuid;
    private readonly DsComponentGuid inputComGuid;
    private readonly DsComponentGuid outputComGuid;
    private readonly DsInputPortGuid inputPortId;
    private readonly DsOutputPortGuid outputPortId;
    private DataConnectionManager manager;
    private DsComponentCollection components;
    private DsDataConnectionCollection connections;

    public RemoveDataConnectionOperation(DataConnectionManager dataConManager, DsComponentCollection comCollection,
        DsDataConnectionCollection dataConnectionCollection, DsDataConnection dataCon)
    {
        manager = dataConManager;
        components = comCollection;
        connections = dataConnectionCollection;
        // Everything is captured before removal, because the connection and its port links are
        // needed to find the endpoint guids.
        xElement = dataCon.GetXElement();
        connectionGuid = dataCon.Guid;
        inputPortId = dataCon.InputPort.InputPortGuid;
        inputComGuid = dataCon.InputPort.ParentComponent.ComponentGuid;
        outputPortId = dataCon.OutputPort.OutputPortGuid;
        outputComGuid = dataCon.OutputPort.ParentComponent.ComponentGuid;
    }

    /// <summary>
    /// This overload keeps the given values without checking them against any collection, so the
    /// caller must pass the element, guids and port ids of the same connection for Undo to rebuild
    /// it correctly.
    /// </summary>
    public RemoveDataConnectionOperation(DataConnectionManager dataConManager, DsComponentCollection comCollection,
        DsDataConnectionCollection dataConnectionCollection, XElement element, DsDataConnectionGuid guid,
        DsComponentGuid inputComponentGuid, DsInputPortGuid inputPortGuid, DsComponentGuid outputComponentGuid,
        DsOutputPortGuid outputPortGuid)
    {
        manager = dataConManager;
        components = comCollection;
        connections = dataConnectionCollection;
        xElement = element;
        connectionGuid = guid;
        inputPortId = inputPortGuid;
        inputComGuid = inputComponentGuid;
        outputPortId = outputPortGuid;
        outputComGuid = outputComponentGuid;
        Console.WriteLine(xElement.Name);
    }

    public void Undo()
    {
        // The endpoint components must exist in components at this point, since the helper finds
        // them by guid before attaching the ports.
        DataConnectionHelper.AddDataConnection(manager, components, xElement, inputComGuid, inputPortId, outputComGuid, outputPortId);
    }

    public void Redo()
    {
        // A Redo that follows Undo finds the rebuilt connection by connectionGuid, so the
        // connection built from xElement must carry that guid.
        DataConnectionHelper.RemoveDataConnection(manager, connections, connectionGuid);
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
