/*
 * Records the creation of a data connection between an output port and an input port. The
 * constructor stores the connection's XML and guid, plus the guid of each endpoint component and
 * port. Undo removes the connection by its guid. Redo rebuilds it through DataConnectionHelper
 * from the stored XML and endpoint identifiers.
 */
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal class DataConnectionCreateOperation : BaseOperation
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

    public DataConnectionCreateOperation(DataConnectionManager dataConManager, DsComponentCollection comCollection,
        DsDataConnectionCollection dataConnectionCollection, DsDataConnection con)
    {
        manager = dataConManager;
        components = comCollection;
        connections = dataConnectionCollection;
        // All values are copied out of the live connection here, so Redo does not depend on that
        // object or its ports still existing.
        xElement = con.GetXElement();
        connectionGuid = con.Guid;
        // Both the component guid and the port guid are kept for each end, because the helper
        // first finds the component and then the port inside it.
        inputComGuid = con.InputPort.ParentComponent.ComponentGuid;
        inputPortId = con.InputPort.InputPortGuid;
        outputComGuid = con.OutputPort.ParentComponent.ComponentGuid;
        outputPortId = con.OutputPort.OutputPortGuid;
    }

    public void Undo()
    {
        // After a Redo, Undo can remove the connection by connectionGuid only if the connection
        // rebuilt from xElement carries that same guid.
        DataConnectionHelper.RemoveDataConnection(manager, connections, connectionGuid);
    }

    public void Redo()
    {
        DataConnectionHelper.AddDataConnection(manager, components, xElement, inputComGuid, inputPortId, outputComGuid, outputPortId);
    }

    public string GetName()
    {
        return StringDecoder.tu("~[[|PQQZ\\KVPQpOZM^KVPQ");
    }

    public string GetDetail()
    {
        return StringDecoder.tu("");
    }
}
