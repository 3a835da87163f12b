using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Function.Copy;
using Brarimex.Task.Function.Create;

namespace Brarimex.Design.Component.Input
{
    /// <summary>
    /// What the input and loop input tasks share: copying the data of the parent system's input
    /// into the node's own output data store. Neither derives from the other, since
    /// TsLoopSubSystem tells them apart by type.
    /// </summary>
    public abstract class TsInputBase : TsTaskImpl
    {
        private const int OutputPortIndex = 0;

        private readonly TsDataStoreGuid mParentConnectionGuid;
        protected readonly TsDataStoreGuid mOutputDataStoreGuid;
        private readonly TsCreateFunction mCreateFunc;
        private readonly TsCopyFunction mCopyFunc;
        private bool mInitialized;
        private bool mFinalized;

        protected TsInputBase(string definitionPath, TsDataStoreGuid parentConnectionGuid, TsDataStoreGuid outputDataStoreGuid, TsCreateFunction createFunc, TsCopyFunction copyFunc)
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
