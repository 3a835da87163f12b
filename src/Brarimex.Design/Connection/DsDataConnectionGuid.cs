using System;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// Identifies a data connection.
    /// </summary>
    public class DsDataConnectionGuid : DsGuid<DsDataConnectionGuid>
    {
        /// <summary>
        /// A new, unique identifier.
        /// </summary>
        public DsDataConnectionGuid()
            : this(Guid.NewGuid())
        {
        }

        public DsDataConnectionGuid(Guid guid)
            : base(guid)
        {
        }
    }
}
