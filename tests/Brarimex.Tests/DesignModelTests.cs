/*
 * Tests the design model without a window. Each test builds components with
 * DsComponentCreationUtils in the collection and under the root system of its own TestJob. They
 * check that a mux survives a round trip through its XML, that a data connection is set and
 * cleared on both port ends, and which sequence numbers UpdateSequenceNumbers gives from data and
 * sequence wires, including a pair of components wired in a cycle.
 */
using System;
using System.Linq;
using Brarimex.Component.Math;
using Brarimex.Design.Component.ClipboardOutput;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Component.Mux;
using Brarimex.Design.Component.RootSystem;
using Brarimex.Design.Container;
using Brarimex.Design.Utility;
using Xunit;

namespace Brarimex.Tests
{
    public class DesignModelTests
    {
        /// <summary>
        /// The full type name that the round-trip test expects as the element name of a serialized
        /// mux.
        /// </summary>
        private static readonly string MuxClass = typeof(DsMux).FullName;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own TestJob, collection
        /// and root. Every component created through New is placed under this root.
        /// </summary>
        private readonly DsCollection collection;
        private readonly DsRootSystem root;

        public DesignModelTests()
        {
            var job = new TestJob();
            collection = job.DsCollection;
            root = job.Root;
        }

        private DsComponentImpl NewMux(int x, int y)
        {
            return New(typeof(DsMux), x, y);
        }

        private DsComponentImpl New(Type type, int x = 0, int y = 0)
        {
            // The short type name goes in the slot where the editor passes a component name. The x
            // and y defaults put components at the origin when only the order matters.
            return DsComponentCreationUtils.CreateComponent(collection, type.FullName, x, y, type.Name, root);
        }

        [Fact]
        public void ComponentXmlRoundTripKeepsPortsPositionAndSettings()
        {
            var mux = NewMux(120, 240);
            var xml = mux.GetXElement();
            // InputDataLength is changed in the XML, not on the mux, so the value of "5" checked
            // at the end can only have come from the XML.
            xml.Element("Data").Element("InputDataLength").Value = "5";

            // The copy is restored into a fresh DsCollection, so nothing can be shared with the
            // original's collection.
            var copy = DsComponentCreationUtils.CreateComponent(new DsCollection(), xml);

            Assert.Equal(MuxClass, xml.Name.ToString());
            // A new mux has exactly the inputs in0 and in1 and a single output. The copy's ports
            // and component GUID are read back from the XML rather than newly made.
            Assert.Equal(new[] { "in0", "in1" }, copy.InputPortCollection.Select(p => p.DefinitionName));
            Assert.Equal(mux.InputPortCollection.GetPort(1).PortGuid, copy.InputPortCollection.GetPort(1).PortGuid);
            Assert.Equal(1, copy.OutputPortCollection.Count);
            Assert.Equal(mux.ComponentGuid, copy.ComponentGuid);
            Assert.Equal(120, copy.X);
            Assert.Equal(240, copy.Y);
            Assert.Equal("5", copy.GetXElement().Element("Data").Element("InputDataLength").Value);
        }

        [Fact]
        public void ConnectingLinksBothEndsAndRefusesASecondWireOnTheOutput()
        {
            var source = NewMux(0, 0);
            var target = NewMux(200, 0);
            var output = source.OutputPortCollection.GetPort(0);
            var in0 = target.InputPortCollection.GetPort(0);
            var in1 = target.InputPortCollection.GetPort(1);

            // ConnectForData returns the connection. It is stored on both ports and parented to
            // the root system's data.
            var connection = DsComponentConnectionUtils.ConnectForData(output, in0);

            Assert.Same(output, connection.OutputPort);
            Assert.Same(in0, connection.InputPort);
            Assert.Same(connection, output.DataConnection);
            Assert.Same(connection, in0.DataConnection);
            Assert.Same(root.Data, connection.ParentComponent);
            // An output holds one data connection, so a second wire from it returns null and
            // leaves in1 unwired.
            Assert.Null(DsComponentConnectionUtils.ConnectForData(output, in1));
            Assert.Null(in1.DataConnection);

            // Restoring a component from its own XML (undo) keeps its live ports and their wires.
            target.SetXElement(target.GetXElement());
            Assert.Same(in0, target.InputPortCollection.GetPort(0));
            Assert.Same(connection, target.InputPortCollection.GetPort(0).DataConnection);

            // Removing the wire unsets the link on both ends.
            connection.Remove();
            Assert.Null(output.DataConnection);
            Assert.Null(in0.DataConnection);
        }

        [Fact]
        public void SequenceNumbersFollowDataAndSequenceWiresAndKeepPlacementOrderOnACycle()
        {
            // Sources have a From port, sinks a To port.
            var b1 = New(typeof(DsRandom));
            // The components are created in the order b1, a1, a2, b2, d, c, and this differs from
            // the expected numbering. Any number that moves away from creation order must come
            // from the wires.
            var a1 = New(typeof(DsRandom));
            var a2 = New(typeof(DsClipboardOutput));
            var b2 = New(typeof(DsClipboardOutput));
            var d = NewMux(0, 0);
            var c = NewMux(0, 0);
            // Connections are added to the collection so that UpdateSequenceNumbers takes them
            // into account.
            collection.Add(DsComponentConnectionUtils.ConnectForData(a1.OutputPortCollection.GetPort(0), a2.InputPortCollection.GetPort(0)));
            collection.Add(DsComponentConnectionUtils.ConnectForData(b1.OutputPortCollection.GetPort(0), b2.InputPortCollection.GetPort(0)));
            collection.Add(DsComponentConnectionUtils.ConnectForSeq(a2.Data.ToPortCollection.GetPort(0), b1.Data.FromPortCollection.GetPort(0)));
            collection.Add(DsComponentConnectionUtils.ConnectForData(c.OutputPortCollection.GetPort(0), d.InputPortCollection.GetPort(0)));
            collection.Add(DsComponentConnectionUtils.ConnectForData(d.OutputPortCollection.GetPort(0), c.InputPortCollection.GetPort(0)));

            collection.UpdateSequenceNumbers();

            // Trace: a1 feeds a2 by data (0, 1). The sequence wire from a2's To port to b1's From
            // port puts b1 after a2 although b1 was created first (2), and b1 feeds b2 (3). In the
            // c/d cycle no component can go first by its wires, so they keep creation order: d
            // gets 4 and c gets 5.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, new[] { a1, a2, b1, b2, d, c }.Select(x => x.Sequence));
        }
    }
}
