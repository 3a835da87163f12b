using System;

namespace Brarimex.Design.Port
{
    /// <summary>
    /// Identifies a port; the per-kind port GUID wrappers hold one.
    /// </summary>
    public class DsPortGuid : DsGuid<DsPortGuid>
    {
        /// <summary>
        /// A new, unique identifier.
        /// </summary>
        public DsPortGuid()
            : this(Guid.NewGuid())
        {
        }

        public DsPortGuid(Guid guid)
            : base(guid)
        {
        }
    }
}
