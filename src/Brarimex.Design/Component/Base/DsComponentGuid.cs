using System;

namespace Brarimex.Design.Component.Base
{
    /// <summary>
    /// Identifies a component.
    /// </summary>
    public class DsComponentGuid : DsGuid<DsComponentGuid>
    {
        /// <summary>
        /// A new, unique identifier.
        /// </summary>
        public DsComponentGuid()
            : this(Guid.NewGuid())
        {
        }

        public DsComponentGuid(Guid guid)
            : base(guid)
        {
        }
    }
}
