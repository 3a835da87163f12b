using System;
using System.Collections.Generic;

namespace Brarimex.Task.Data
{
    /// <summary>
    /// Registry of the live data stores of a run. A store may be registered by several owners (the
    /// task that writes it, the tasks that read it, the systems that pass it on), each named by its
    /// definition path; the store lives until the last owner removes it.
    /// </summary>
    public class TsDataManager
    {
        private readonly Dictionary<TsDataStoreGuid, TsDataStore> mDataStoreList = new Dictionary<TsDataStoreGuid, TsDataStore>();
        private readonly Dictionary<TsDataStoreGuid, List<string>> mOwnerList = new Dictionary<TsDataStoreGuid, List<string>>();
        private readonly Dictionary<TsDataStoreGuid, Type> mDataTypeList = new Dictionary<TsDataStoreGuid, Type>();

        /// <summary>
        /// Returns the store registered under the key, or null when none is.
        /// </summary>
        public TsDataStore GetDataStore(TsDataStoreGuid guid)
        {
            TsDataStore dataStore;
            this.mDataStoreList.TryGetValue(guid, out dataStore);
            return dataStore;
        }

        /// <summary>
        /// Registers the store for the owner. A new store takes the place of one registered under
        /// its key before (such as one that a task of an earlier run did not release), so each run
        /// writes into the stores it creates; its owners stay.
        /// </summary>
        public void AddDataStore(TsDataStore dataStore, string definitionPath)
        {
            if (!this.mOwnerList.ContainsKey(dataStore.Guid)) {
                this.mOwnerList.Add(dataStore.Guid, new List<string>());
            }
            this.mDataStoreList[dataStore.Guid] = dataStore;
            this.mDataTypeList[dataStore.Guid] = dataStore.DataList.Type;
            this.mOwnerList[dataStore.Guid].Add(definitionPath);
        }

        /// <summary>
        /// Drops one registration of the owner; the store goes when no owner is left. A key or
        /// owner not registered is ignored.
        /// </summary>
        public void RemoveDataStore(TsDataStoreGuid guid, string definitionPath)
        {
            List<string> ownerList;
            if (!this.mOwnerList.TryGetValue(guid, out ownerList)) {
                return;
            }
            ownerList.Remove(definitionPath);
            if (ownerList.Count == 0) {
                this.mOwnerList.Remove(guid);
                this.mDataStoreList.Remove(guid);
            }
        }

        /// <summary>
        /// Returns the element type of the store's list. After the store has gone, the last type it
        /// had is returned; for a key never registered, null.
        /// </summary>
        public Type GetDataType(TsDataStoreGuid guid)
        {
            Type type;
            this.mDataTypeList.TryGetValue(guid, out type);
            return type;
        }
    }
}
