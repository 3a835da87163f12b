/*
 * Holds connections as an ordered set: the list keeps insertion order and Add skips a connection
 * already held. Enumeration therefore yields each connection once, in the order it was first
 * added.
 */
using System.Collections;
using System.Collections.Generic;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// A set of connections in the order they were added; a connection is held once.
    /// </summary>
    public abstract class DsConnectionCollection<T, TGuid> : IEnumerable<T>
        where T : DsConnection<T, TGuid>
        where TGuid : DsGuid<TGuid>
    {
        private readonly List<T> mConnections = new List<T>();

        protected DsConnectionCollection(IEnumerable<T> connections)
        {
            foreach (var connection in connections) {
                this.Add(connection);
            }
        }

        public void Add(T connection)
        {
            // A second Add of a connection already held does nothing, and the connection keeps its
            // first position.
            if (!this.mConnections.Contains(connection)) {
                this.mConnections.Add(connection);
            }
        }

        public bool Remove(T connection)
        {
            // Returns false when the connection was not held.
            return this.mConnections.Remove(connection);
        }

        public bool Contains(T connection)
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
        public T FindByGuid(TGuid guid)
        {
            if (guid == null) {
                return null;
            }
            // On DsGuid, == compares the Guid values, so a GUID rebuilt from XML still matches.
            // The first match in insertion order is returned, or null if there is none.
            return this.mConnections.Find(x => x.Guid == guid);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.mConnections.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.mConnections.GetEnumerator();
        }
    }
}
