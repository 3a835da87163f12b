using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Core;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Task.Executer;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// Base of the tasks: holds the keys of the stores the task reads (inputs) and writes
    /// (outputs), indexed by port, and finds the stores through the data manager.
    /// </summary>
    public abstract class TsTaskImpl : TsTask
    {
        private readonly List<TsDataStoreGuid> mInputDataStoreGuidList = new List<TsDataStoreGuid>();
        private readonly List<TsDataStoreGuid> mOutputDataStoreGuidList = new List<TsDataStoreGuid>();
        private bool mInitialized;
        private bool mFinalized;

        protected TsTaskImpl(string definitionPath)
        {
            this.DefinitionPath = definitionPath;
        }

        public string DefinitionPath { get; }

        public TsDataManager DataManager { get; set; }

        public TsExecuter Executer { get; set; }

        public Action<LogLevel, string> ExecutionLogWrite { get; set; }

        public List<TsTask> ChildTaskList { get; set; } = new List<TsTask>();

        public abstract void InitializeExecution();

        public abstract void Execute();

        /// <summary>
        /// Releases this task's stores; a task that holds other things to release overrides it.
        /// </summary>
        public virtual void FinalizeExecution()
        {
            this.BeginFinalizeExecution();
            this.RemoveDataStores();
        }

        protected int InputLength
        {
            get { return this.mInputDataStoreGuidList.Count; }
        }

        protected int OutputLength
        {
            get { return this.mOutputDataStoreGuidList.Count; }
        }

        protected void SetInputDataStoreGuid(int index, TsDataStoreGuid guid)
        {
            SetGuid(this.mInputDataStoreGuidList, index, guid);
        }

        protected void SetOutputDataStoreGuid(int index, TsDataStoreGuid guid)
        {
            SetGuid(this.mOutputDataStoreGuidList, index, guid);
        }

        protected TsDataStoreGuid GetInputDataStoreGuid(int index)
        {
            return this.mInputDataStoreGuidList[index];
        }

        protected TsDataStoreGuid GetOutputDataStoreGuid(int index)
        {
            return this.mOutputDataStoreGuidList[index];
        }

        protected TsDataStore GetInputDataStore(int index)
        {
            return this.DataManager.GetDataStore(this.GetInputDataStoreGuid(index));
        }

        protected TsDataStore GetOutputDataStore(int index)
        {
            return this.DataManager.GetDataStore(this.GetOutputDataStoreGuid(index));
        }

        /// <summary>
        /// The list of the input's store as it is now, or null when no store is registered for it.
        /// </summary>
        protected TsDataList GetInputDataList(int index)
        {
            var dataStore = this.GetInputDataStore(index);
            return dataStore == null ? null : dataStore.DataList;
        }

        protected TsDataList GetOutputDataList(int index)
        {
            return this.GetOutputDataStore(index).DataList;
        }

        /// <summary>
        /// The lists of all inputs in port order, as GetInputDataList gives each.
        /// </summary>
        protected List<TsDataList> GetInputDataListList()
        {
            return Enumerable.Range(0, this.InputLength).Select(this.GetInputDataList).ToList();
        }

        /// <summary>
        /// Marks the start of the initialize phase, which may run only once.
        /// </summary>
        protected void BeginInitializeExecution()
        {
            if (this.mInitialized) {
                throw new TsAlreadyInitializedException(this.DefinitionPath);
            }
            this.mInitialized = true;
        }

        /// <summary>
        /// Marks the start of the finalize phase, which may run only once.
        /// </summary>
        protected void BeginFinalizeExecution()
        {
            if (this.mFinalized) {
                throw new TsAlreadyFinalizedException(this.DefinitionPath);
            }
            this.mFinalized = true;
        }

        /// <summary>
        /// Registers this task as an owner of every input store, so that each lives as long as this
        /// task needs it. An input with no store (nothing produces it) is left out.
        /// </summary>
        protected void AddInputDataStores()
        {
            for (int i = 0; i < this.InputLength; i++) {
                var dataStore = this.GetInputDataStore(i);
                if (dataStore != null) {
                    this.DataManager.AddDataStore(dataStore, this.DefinitionPath);
                }
            }
        }

        /// <summary>
        /// Registers the created output lists, in port order, as the stores of the output keys.
        /// </summary>
        protected void AddOutputDataStores(IEnumerable<TsDataList> outputDataListList)
        {
            var outputDataLists = outputDataListList.ToList();
            for (int i = 0; i < this.OutputLength; i++) {
                this.DataManager.AddDataStore(new TsDataStore(this.GetOutputDataStoreGuid(i), outputDataLists[i]), this.DefinitionPath);
            }
        }

        /// <summary>
        /// Releases this task's registrations of its input and output stores.
        /// </summary>
        protected void RemoveDataStores()
        {
            this.mInputDataStoreGuidList.ForEach(x => this.DataManager.RemoveDataStore(x, this.DefinitionPath));
            this.mOutputDataStoreGuidList.ForEach(x => this.DataManager.RemoveDataStore(x, this.DefinitionPath));
        }

        private static void SetGuid(List<TsDataStoreGuid> guidList, int index, TsDataStoreGuid guid)
        {
            while (guidList.Count <= index) {
                guidList.Add(null);
            }
            guidList[index] = guid;
        }
    }
}
