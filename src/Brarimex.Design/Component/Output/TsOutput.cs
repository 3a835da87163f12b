/*
 * Runs an output node at execution time by copying the data list from the node's input store into
 * a store keyed by the parent connection guid. InitializeExecution registers the input store and
 * creates the output store from the input list with the create function. Execute copies the data
 * with the copy function, and FinalizeExecution removes both stores. Each lifecycle call may run
 * once per instance; a second call throws.
 */
using System;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Function.Copy;
using Brarimex.Task.Function.Create;
using Brarimex.Task;

namespace Brarimex.Design.Component.Output
{
    public class TsOutput : TsTaskImpl
    {
        public struct Constants
        {
            internal const int OutputPortIndex = 1;
            internal const int InputPortIndex = 0;

            internal const int OutputStoreIndex = 1;
            internal const int InputStoreIndex = 0;
        }

        TsDataStoreGuid mInputDataStoreGuid;

        public TsDataList InputDataList
        {
            get
            {
                // Looks the store up through DataManager on every access instead of keeping it.
                return DataManager.GetDataStore(mInputDataStoreGuid).DataList;
            }
        }

        TsDataStoreGuid mParentConnectionGuid;
        TsCreateFunction mCreateFunc;
        TsCopyFunction mCopyFunc;
        bool mInitialized;
        bool mFinalized;

        public TsOutput(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid parentConnectionGuid, TsCreateFunction createFunc, TsCopyFunction copyFunc)
            : base(definitionPath)
        {
            mInputDataStoreGuid = inputDataStoreGuid;
            mParentConnectionGuid = parentConnectionGuid;
            mCreateFunc = createFunc;
            mCopyFunc = copyFunc;

            // Only the input side is registered with the base class; the output store is reached
            // through mParentConnectionGuid.
            SetInputDataStoreGuid(Constants.InputPortIndex, inputDataStoreGuid);
        }

        public override void InitializeExecution()
        {
            if (mInitialized)
            {
                throw new TsAlreadyInitializedException(DefinitionPath);
            }
            // The flag is set before any store is touched, so a failed initialization cannot be
            // retried on the same instance.
            mInitialized = true;

            InitializeExecutionForInput();
            InitializeExecutionForOutput();
        }

        public override void FinalizeExecution()
        {
            if (mFinalized)
            {
                throw new TsAlreadyFinalizedException(DefinitionPath);
            }
            mFinalized = true;

            FinalizeExecutionForInput();
            FinalizeExecutionForOutput();
        }

        public override void Execute()
        {
            TsDataStore inputStore = DataManager.GetDataStore(mInputDataStoreGuid);
            // This store exists only after InitializeExecutionForOutput has added it.
            TsDataStore outputStore = DataManager.GetDataStore(mParentConnectionGuid);
             
            // Output関数なのでデータのフローがInput⇒Outputの順になる
            mCopyFunc.Execute(inputStore.DataList.Type, inputStore.DataList, outputStore.DataList);
        }


        protected virtual void InitializeExecutionForInput()
        {
            TsDataStore inputStore = DataManager.GetDataStore(mInputDataStoreGuid);

            DataManager.AddDataStore(inputStore, DefinitionPath);
        }

        protected virtual void InitializeExecutionForOutput()
        {
            TsDataStore inputStore = DataManager.GetDataStore(mInputDataStoreGuid);

            // Output関数なのでデータのフローがInput⇒Outputの順になる
            TsDataList outputDataList = mCreateFunc.Execute(inputStore.DataList);

            // The store is registered under DefinitionPath, the same key
            // FinalizeExecutionForOutput uses to remove it.
            TsDataStore newOutputDataStore = new TsDataStore(mParentConnectionGuid, outputDataList);
            DataManager.AddDataStore(newOutputDataStore, DefinitionPath);
        }

        protected virtual void FinalizeExecutionForInput()
        {
            DataManager.RemoveDataStore(mInputDataStoreGuid, DefinitionPath);
        }

        protected virtual void FinalizeExecutionForOutput()
        {
            DataManager.RemoveDataStore(mParentConnectionGuid, DefinitionPath);
        }
    }
}
