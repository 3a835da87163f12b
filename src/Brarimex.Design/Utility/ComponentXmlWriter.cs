/*
 * Turns four port collections into one flat list of elements: input ports first, then output, from
 * and to ports, each built by PortElement. A port's connection GUID comes from its linked
 * connection when it has one, else from the GUID it kept, so a port that was read back but not yet
 * linked still writes its connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;

namespace Brarimex.Design.Utility
{
    /// <summary>
    /// Writes a component's ports, in port order, as children of its XML element: one element per
    /// port with its GUID, its name and the GUID of its connection (empty when unconnected).
    /// XmlElementWrapper reads them back.
    /// </summary>
    public class ComponentXmlWriter
    {
        /// <summary>
        /// XmlElementWrapper picks out each port kind by these element names, and
        /// DsComponentCopyUtils finds port children by the Guid and ConnectionGuid names, so a
        /// saved file can only be read back while these names stay the same.
        /// </summary>
        internal const string InputPortName = "InputPort";
        internal const string OutputPortName = "OutputPort";
        internal const string FromPortName = "FromPort";
        internal const string ToPortName = "ToPort";
        internal const string GuidName = "Guid";
        internal const string NameName = "Name";
        internal const string ConnectionGuidName = "ConnectionGuid";

        private readonly DsInputPortCollection mInputPorts;
        private readonly DsOutputPortCollection mOutputPorts;
        private readonly DsFromPortCollection mFromPorts;
        private readonly DsToPortCollection mToPorts;

        public ComponentXmlWriter(DsInputPortCollection inputPorts, DsOutputPortCollection outputPorts,
            DsFromPortCollection fromPorts, DsToPortCollection toPorts)
        {
            this.mInputPorts = inputPorts;
            this.mOutputPorts = outputPorts;
            this.mFromPorts = fromPorts;
            this.mToPorts = toPorts;
        }

        /// <summary>
        /// Create enumerates the collections each time it is called; for example, two input ports
        /// and one to port give InputPort, InputPort, ToPort.
        /// </summary>
        public IEnumerable<XElement> Create()
        {
            var list = new List<XElement>();
            list.AddRange(this.mInputPorts.Select(x => PortElement(InputPortName, x,
                x.DataConnection != null ? x.DataConnection.Guid.Guid : GuidOf(x.DataConnectionGuid))));
            list.AddRange(this.mOutputPorts.Select(x => PortElement(OutputPortName, x,
                x.DataConnection != null ? x.DataConnection.Guid.Guid : GuidOf(x.DataConnectionGuid))));
            list.AddRange(this.mFromPorts.Select(x => PortElement(FromPortName, x,
                x.SeqConnection != null ? x.SeqConnection.Guid.Guid : GuidOf(x.SeqConnectionGuid))));
            list.AddRange(this.mToPorts.Select(x => PortElement(ToPortName, x,
                x.SeqConnection != null ? x.SeqConnection.Guid.Guid : GuidOf(x.SeqConnectionGuid))));
            return list;
        }

        private static XElement PortElement(string name, DsPort port, Guid? connectionGuid)
        {
            // Empty text for no connection is what XmlElementWrapper reads as null and what the
            // copy code leaves untouched.
            return new XElement(name,
                new XElement(GuidName, port.PortGuid.ToString()),
                new XElement(NameName, port.DefinitionName),
                new XElement(ConnectionGuidName, connectionGuid.HasValue ? connectionGuid.Value.ToString() : ""));
        }

        /// <summary>
        /// Data and sequence connection GUIDs are separate types, so there are two overloads; each
        /// turns a missing GUID into null.
        /// </summary>
        private static Guid? GuidOf(DsDataConnectionGuid guid)
        {
            return guid == null ? (Guid?)null : guid.Guid;
        }

        private static Guid? GuidOf(DsSeqConnectionGuid guid)
        {
            return guid == null ? (Guid?)null : guid.Guid;
        }
    }
}
