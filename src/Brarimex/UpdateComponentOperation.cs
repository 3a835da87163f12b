/*
 * Replaces a component's whole XML definition with either its previous or its new version. Undo
 * and Redo both find the component by a guid read from the new XML and load the chosen element
 * into it. They then rebuild the component's data and sequence connections against the shared
 * collections, so the links follow the reloaded ports.
 */
using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.Utility;
using Brarimex.EditorDev.Operation;
using Brarimex.Utility.Xml;

internal partial class UpdateComponentOperation : BaseOperation
{
    private readonly XElement oldElement;
    private readonly XElement newElement;
    private DsComponentCollection components;
    private DsDataConnectionCollection dataConnections;
    private DsSeqConnectionCollection seqConnections;

    public UpdateComponentOperation(XElement oldElem, XElement newElem, DsComponentCollection componentCollection,
        DsDataConnectionCollection dataConnectionCollection, DsSeqConnectionCollection seqConnectionCollection)
    {
        components = componentCollection;
        dataConnections = dataConnectionCollection;
        seqConnections = seqConnectionCollection;
        oldElement = oldElem;
        newElement = newElem;
    }

    public void Undo()
    {
        // The guid is read from newElement even when undoing, so the old and new XML must hold the
        // same guid value; new Guid throws FormatException if that value is not a valid guid.
        var guid = XmlUtils.GetElementValue(newElement, StringDecoder.tu("xJV["));
        var com = components.FindByGuid(new DsComponentGuid(new Guid(guid)));
        com.SetXElement(oldElement);
        // The connections are set up again after SetXElement, because loading new XML can replace
        // the component's data, and with it the ports that the connections refer to.
        DsConnectionUtils.SetUpDataConnection(com.Data, dataConnections);
        DsConnectionUtils.SetUpSeqConnection(com.Data, seqConnections);
    }

    public void Redo()
    {
        var guid = XmlUtils.GetElementValue(newElement, StringDecoder.tu("xJV["));
        var com = components.FindByGuid(new DsComponentGuid(new Guid(guid)));
        com.SetXElement(newElement);
        DsConnectionUtils.SetUpDataConnection(com.Data, dataConnections);
        DsConnectionUtils.SetUpSeqConnection(com.Data, seqConnections);
    }

    public string GetName()
    {
        return StringDecoder.tu("jO[^KZ|PROPQZQKpOZM^KVPQ");
    }

    public string GetDetail()
    {
        // The two XML strings are joined with no separator between them.
        return oldElement.ToString() + newElement;
    }
}
