/*
 * Runtime task for Copy that does its work while the outputs are initialised rather than during
 * execution. For every output port it registers, under that port's GUID and the task's definition
 * path, a new data store built from the input store's DataList. Execute, ExecuteInternal and the
 * input check do nothing, and CreateOutputDataList supplies null.
 */
using System.Collections.Generic;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Copy
{
    public class TsCopy : TsTask_1_N
    {
        public TsCopy(string definitionPath, TsDataStoreGuid inputDataStoreGuid, IEnumerable<TsDataStoreGuid> outputDataStoreGuidList)
            : base(definitionPath, inputDataStoreGuid, outputDataStoreGuidList)
        {
        }

        public override void Execute()
        {
        }

        protected override void InitializeExecutionForOutput()
        {
            TsDataStore inputDataStore = GetInputDataStore(Constants.InputPortIndex);
            TsDataList inputDataList = inputDataStore.DataList;
            // One store is added per output, each given the same input DataList; with two outputs
            // this registers two stores that both wrap that list.
            for (int i = 0; i < OutputLength; ++i)
            {
                var guid = GetOutputDataStoreGuid(i);
                var dataStore = new TsDataStore(guid, inputDataList);
                DataManager.AddDataStore(dataStore, DefinitionPath);
            }
        }

        protected override void ExecuteInternal(TsDataList inputDataList, IEnumerable<TsDataList> outputDataListList)
        {
        }

        protected override void CreateOutputDataList(out List<TsDataList> list)
        {
            // No output lists are produced here, because the outputs already exist as the stores
            // registered in InitializeExecutionForOutput.
            list = null;
        }

        protected override void CheckInputDataList(TsDataList dataList)
        {
        }
    }
}
