using System.Collections.Generic;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A set of data connections in the order they were added; a connection is held once.
    /// </summary>
    public class DsDataConnectionCollection : DsConnectionCollection<DsDataConnection, DsDataConnectionGuid>
    {
        public DsDataConnectionCollection()
            : base(new DsDataConnection[0])
        {
        }

        public DsDataConnectionCollection(IEnumerable<DsDataConnection> connections)
            : base(connections)
        {
        }
    }
}
