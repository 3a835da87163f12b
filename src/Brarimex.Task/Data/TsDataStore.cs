namespace Brarimex.Task.Data
{
    /// <summary>
    /// The data list that a data connection carries, under the connection's key.
    /// </summary>
    public class TsDataStore
    {
        public TsDataStore(TsDataStoreGuid guid, TsDataList dataList)
        {
            this.Guid = guid;
            this.DataList = dataList;
        }

        public TsDataStoreGuid Guid { get; }

        public TsDataList DataList { get; }
    }
}
