using System;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// Identifies a sequence connection.
    /// </summary>
    public class DsSeqConnectionGuid : DsGuid<DsSeqConnectionGuid>
    {
        /// <summary>
        /// A new, unique identifier.
        /// </summary>
        public DsSeqConnectionGuid()
            : this(Guid.NewGuid())
        {
        }

        public DsSeqConnectionGuid(Guid guid)
            : base(guid)
        {
        }
    }
}
