using System.Collections;
using System.Collections.Generic;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A set of sequence connections in the order they were added; a connection is held once.
    /// </summary>
    public class DsSeqConnectionCollection : IEnumerable<DsSeqConnection>
    {
        private readonly List<DsSeqConnection> mConnections = new List<DsSeqConnection>();

        public DsSeqConnectionCollection()
        {
        }

        public DsSeqConnectionCollection(IEnumerable<DsSeqConnection> connections)
        {
            foreach (var connection in connections) {
                this.Add(connection);
            }
        }

        public void Add(DsSeqConnection connection)
        {
            if (!this.mConnections.Contains(connection)) {
                this.mConnections.Add(connection);
            }
        }

        public bool Remove(DsSeqConnection connection)
        {
            return this.mConnections.Remove(connection);
        }

        public bool Contains(DsSeqConnection connection)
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
        public DsSeqConnection FindByGuid(DsSeqConnectionGuid guid)
        {
            if (guid == null) {
                return null;
            }
            return this.mConnections.Find(x => x.Guid == guid);
        }

        public IEnumerator<DsSeqConnection> GetEnumerator()
        {
            return this.mConnections.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.mConnections.GetEnumerator();
        }
    }
}
