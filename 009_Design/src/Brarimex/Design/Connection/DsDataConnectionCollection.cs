using System.Collections;
using System.Collections.Generic;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A set of data connections in the order they were added; a connection is held once.
    /// </summary>
    public class DsDataConnectionCollection : IEnumerable<DsDataConnection>
    {
        private readonly List<DsDataConnection> mConnections = new List<DsDataConnection>();

        public DsDataConnectionCollection()
        {
        }

        public DsDataConnectionCollection(IEnumerable<DsDataConnection> connections)
        {
            foreach (var connection in connections) {
                this.Add(connection);
            }
        }

        public void Add(DsDataConnection connection)
        {
            if (!this.mConnections.Contains(connection)) {
                this.mConnections.Add(connection);
            }
        }

        public bool Remove(DsDataConnection connection)
        {
            return this.mConnections.Remove(connection);
        }

        public bool Contains(DsDataConnection connection)
        {
            return this.mConnections.Contains(connection);
        }

        public void Clear()
        {
            this.mConnections.Clear();
        }

        /// <summary>
        /// Null for a null or unknown GUID.
        /// </summary>
        public DsDataConnection FindByGuid(DsDataConnectionGuid guid)
        {
            if (guid == null) {
                return null;
            }
            return this.mConnections.Find(x => x.Guid == guid);
        }

        public IEnumerator<DsDataConnection> GetEnumerator()
        {
            return this.mConnections.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.mConnections.GetEnumerator();
        }
    }
}
