using System.Collections.Generic;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A set of sequence connections in the order they were added; a connection is held once.
    /// </summary>
    public class DsSeqConnectionCollection : DsConnectionCollection<DsSeqConnection, DsSeqConnectionGuid>
    {
        public DsSeqConnectionCollection()
            : base(new DsSeqConnection[0])
        {
        }

        public DsSeqConnectionCollection(IEnumerable<DsSeqConnection> connections)
            : base(connections)
        {
        }
    }
}
