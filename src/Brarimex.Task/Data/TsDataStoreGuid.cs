using System;

namespace Brarimex.Task.Data
{
    /// <summary>
    /// Key of one data store, that is of one data connection (wire). Two keys made from the same
    /// Guid are equal, so the key can be rebuilt from the connection and still find the store.
    /// </summary>
    public class TsDataStoreGuid
    {
        private readonly Guid mGuid;

        public TsDataStoreGuid(Guid guid)
        {
            this.mGuid = guid;
        }

        public override bool Equals(object obj)
        {
            var other = obj as TsDataStoreGuid;
            return other != null && this.mGuid == other.mGuid;
        }

        public override int GetHashCode()
        {
            return this.mGuid.GetHashCode();
        }
    }
}
