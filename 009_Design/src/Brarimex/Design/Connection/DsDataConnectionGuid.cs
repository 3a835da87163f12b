using System;

namespace Brarimex.Design.Connection
{
    /// <summary>
    /// Identifies a data connection. Compared by value, so an instance rebuilt from XML or a string finds the original.
    /// </summary>
    public class DsDataConnectionGuid
    {
        private readonly Guid mGuid;

        /// <summary>
        /// A new, unique identifier.
        /// </summary>
        public DsDataConnectionGuid()
            : this(Guid.NewGuid())
        {
        }

        public DsDataConnectionGuid(Guid guid)
        {
            this.mGuid = guid;
        }

        public Guid Guid
        {
            get { return this.mGuid; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as DsDataConnectionGuid;
            return !ReferenceEquals(other, null) && this.mGuid == other.mGuid;
        }

        public override int GetHashCode()
        {
            return this.mGuid.GetHashCode();
        }

        /// <summary>
        /// The bare Guid text, as written into XML and parsed back with new Guid(string).
        /// </summary>
        public override string ToString()
        {
            return this.mGuid.ToString();
        }

        public static bool operator ==(DsDataConnectionGuid a, DsDataConnectionGuid b)
        {
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        public static bool operator !=(DsDataConnectionGuid a, DsDataConnectionGuid b)
        {
            return !(a == b);
        }
    }
}
