using System;

namespace Brarimex.Design
{
    /// <summary>
    /// Base of the typed identifiers (component, port, connection). Compared by value, so an instance
    /// rebuilt from XML or a string finds the original.
    /// </summary>
    public abstract class DsGuid<T> where T : DsGuid<T>
    {
        private readonly Guid mGuid;

        protected DsGuid(Guid guid)
        {
            this.mGuid = guid;
        }

        public Guid Guid
        {
            get { return this.mGuid; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as T;
            return !ReferenceEquals(other, null) && this.mGuid == other.Guid;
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

        public static bool operator ==(DsGuid<T> a, DsGuid<T> b)
        {
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        public static bool operator !=(DsGuid<T> a, DsGuid<T> b)
        {
            return !(a == b);
        }
    }
}
