/*
 * Selects the port children of a component element by kind, using the names ComponentXmlWriter
 * defines, and turns each one into a new port. PortGuid and Name read the required children, and
 * ConnectionGuid reads the optional connection GUID, which DataConnectionGuid or SeqConnectionGuid
 * wraps in the type that port kind keeps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Design.Connection;
using Brarimex.Design.Port;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Rebuilds the ports ComponentXmlWriter wrote, in order, with their saved GUIDs, names and
    /// connection GUIDs. The ports are new and not yet linked to anything.
    /// </summary>
    public class XmlElementWrapper
    {
        private readonly XElement mElement;

        public XmlElementWrapper(XElement e)
        {
            this.mElement = e;
        }

        public void GetValue(out IEnumerable<DsInputPort> inputPorts, out IEnumerable<DsOutputPort> outputPorts,
            out IEnumerable<DsFromPort> fromPorts, out IEnumerable<DsToPort> toPorts)
        {
            // ToList runs each query once here, so every out value is a fixed list of the same
            // port objects however often the caller enumerates it.
            inputPorts = this.mElement.Elements(ComponentXmlWriter.InputPortName).Select(e =>
                new DsInputPort(new DsInputPortGuid(PortGuid(e)), Name(e)) { DataConnectionGuid = DataConnectionGuid(e) }).ToList();
            outputPorts = this.mElement.Elements(ComponentXmlWriter.OutputPortName).Select(e =>
                new DsOutputPort(new DsOutputPortGuid(PortGuid(e)), Name(e)) { DataConnectionGuid = DataConnectionGuid(e) }).ToList();
            fromPorts = this.mElement.Elements(ComponentXmlWriter.FromPortName).Select(e =>
                new DsFromPort(new DsFromPortGuid(PortGuid(e)), Name(e)) { SeqConnectionGuid = SeqConnectionGuid(e) }).ToList();
            toPorts = this.mElement.Elements(ComponentXmlWriter.ToPortName).Select(e =>
                new DsToPort(new DsToPortGuid(PortGuid(e)), Name(e)) { SeqConnectionGuid = SeqConnectionGuid(e) }).ToList();
        }

        private static DsPortGuid PortGuid(XElement e)
        {
            // This child is required: a missing Guid or Name child fails on .Value, and text the
            // Guid constructor cannot parse throws.
            return new DsPortGuid(new Guid(e.Element(ComponentXmlWriter.GuidName).Value));
        }

        private static string Name(XElement e)
        {
            return e.Element(ComponentXmlWriter.NameName).Value;
        }

        private static Guid? ConnectionGuid(XElement e)
        {
            var c = e.Element(ComponentXmlWriter.ConnectionGuidName);
            // An absent child and an empty one both mean unconnected, matching the empty text
            // ComponentXmlWriter writes for an unconnected port.
            if (c == null || string.IsNullOrEmpty(c.Value)) {
                return null;
            }
            return new Guid(c.Value);
        }

        private static DsDataConnectionGuid DataConnectionGuid(XElement e)
        {
            var g = ConnectionGuid(e);
            return g.HasValue ? new DsDataConnectionGuid(g.Value) : null;
        }

        private static DsSeqConnectionGuid SeqConnectionGuid(XElement e)
        {
            var g = ConnectionGuid(e);
            return g.HasValue ? new DsSeqConnectionGuid(g.Value) : null;
        }
    }
}
