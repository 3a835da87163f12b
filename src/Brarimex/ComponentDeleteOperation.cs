/*
 * Records the deletion of a component as the reverse of creation. The constructor stores the
 * component's XML and guid before it is removed. Undo adds the component back from that XML under
 * its original guid through ComponentOperationHelper, and Redo removes it again by guid.
 */
using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal class ComponentDeleteOperation : BaseOperation
{
    private readonly XElement xElement;
    private readonly DsComponentGuid guid;
    private ComponentManager manager;
    private DsComponentCollection components;

    public ComponentDeleteOperation(ComponentManager componentManager, DsComponentCollection componentCollection, DsComponentData com)
    {
        manager = componentManager;
        components = componentCollection;
        // The capture has to happen while the component still exists, because after deletion there
        // is nothing left to rebuild it from.
        xElement = com.Component.GetXElement();
        Console.WriteLine(xElement.Name);
        guid = com.ComponentGuid;
    }

    public void Undo()
    {
        ComponentOperationHelper.AddComponent(manager, components, xElement, xElement.Name.ToString(), guid);
    }

    public void Redo()
    {
        ComponentOperationHelper.RemoveComponent(manager, components, guid);
    }

    public string GetName()
    {
        return StringDecoder.tu("mZRPIZ|PROPQZQKpOZM^KVPQ");
    }

    public string GetDetail()
    {
        return StringDecoder.tu("");
    }
}
