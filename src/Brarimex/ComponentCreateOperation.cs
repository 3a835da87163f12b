/*
 * Records the creation of a component so that it can be undone and redone. The constructor stores
 * the component's XML and guid. Undo removes the component with that guid through
 * ComponentOperationHelper, and Redo adds it back from the stored XML under the same guid, so
 * connection operations that look it up by guid still find it.
 */
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal class ComponentCreateOperation : BaseOperation
{
    private readonly XElement xElement;
    private readonly DsComponentGuid guid;
    private ComponentManager manager;
    private DsComponentCollection components;

    public ComponentCreateOperation(ComponentManager componentManager, DsComponentCollection componentCollection, DsComponentData com)
    {
        manager = componentManager;
        components = componentCollection;
        // The XML is captured when the operation is built, so Redo restores the component as it
        // was at that moment and not any later edits; ToString returns this XML unformatted, which
        // the operation stacks include in their debug log.
        xElement = com.Component.GetXElement();
        guid = com.ComponentGuid;
    }

    public void Undo()
    {
        ComponentOperationHelper.RemoveComponent(manager, components, guid);
    }

    public void Redo()
    {
        ComponentOperationHelper.AddComponent(manager, components, xElement, xElement.Name.ToString(), guid);
    }

    public string GetName()
    {
        return StringDecoder.tu("~[[|PROPQZQKpOZM^KVPQ");
    }

    public string GetDetail()
    {
        return StringDecoder.tu("");
    }

    public override string ToString()
    {
        return xElement.ToString(SaveOptions.DisableFormatting);
    }
}
