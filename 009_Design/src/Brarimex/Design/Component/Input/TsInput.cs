using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Function.Copy;
using Brarimex.Task.Function.Create;

namespace Brarimex.Design.Component.Input
{
    /// <summary>
    /// Runtime task of an input node: copies the data of the parent system's input into the
    /// node's own output data store. Counterpart of TsOutput.
    /// </summary>
    public class TsInput : TsTaskImpl
    {
        private const int OutputPortIndex = 0;

        private readonly TsDataStoreGuid mParentConnectionGuid;
        private readonly TsDataStoreGuid mOutputDataStoreGuid;
        private readonly TsCreateFunction mCreateFunc;
        private readonly TsCopyFunction mCopyFunc;
        private bool mInitialized;
        private bool mFinalized;

        public TsInput(string definitionPath, TsDataStoreGuid parentConnectionGuid, TsDataStoreGuid outputDataStoreGuid, TsCreateFunction createFunc, TsCopyFunction copyFunc)
            : base(definitionPath)
        {
            mParentConnectionGuid = parentConnectionGuid;
            mOutputDataStoreGuid = outputDataStoreGuid;
            mCreateFunc = createFunc;
            mCopyFunc = copyFunc;

            SetOutputDataStoreGuid(OutputPortIndex, outputDataStoreGuid);
        }

        /// <summary>
        /// Registers the parent's store under this task's path and creates the output store, shaped
        /// like the parent's data.
        /// </summary>
        public override void InitializeExecution()
        {
            if (mInitialized)
            {
                throw new TsAlreadyInitializedException(DefinitionPath);
            }
            mInitialized = true;

            TsDataStore parentStore = DataManager.GetDataStore(mParentConnectionGuid);
            DataManager.AddDataStore(parentStore, DefinitionPath);

            TsDataList outputDataList = mCreateFunc.Execute(parentStore.DataList);
            DataManager.AddDataStore(new TsDataStore(mOutputDataStoreGuid, outputDataList), DefinitionPath);
        }

        public override void Execute()
        {
            TsDataStore parentStore = DataManager.GetDataStore(mParentConnectionGuid);
            TsDataStore outputStore = DataManager.GetDataStore(mOutputDataStoreGuid);

            mCopyFunc.Execute(parentStore.DataList.Type, parentStore.DataList, outputStore.DataList);
        }

        public override void FinalizeExecution()
        {
            if (mFinalized)
            {
                throw new TsAlreadyFinalizedException(DefinitionPath);
            }
            mFinalized = true;

            DataManager.RemoveDataStore(mParentConnectionGuid, DefinitionPath);
            DataManager.RemoveDataStore(mOutputDataStoreGuid, DefinitionPath);
        }
    }
}
