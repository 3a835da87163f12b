/*
 * Base of a task that reads any number of input stores and writes none. The keys take ports in the
 * order given, and the inputs are registered and checked once before Execute runs.
 */
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Data;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// A task with any number of inputs and no output.
    /// </summary>
    public abstract class TsTask_N_0 : TsTaskImpl
    {
        protected TsTask_N_0(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList)
            : base(definitionPath)
        {
            // The sequence is enumerated once here. An empty one leaves InputLength at 0, so both
            // the check and Execute get an empty list.
            var inputDataStoreGuids = inputDataStoreGuidList.ToList();
            for (int i = 0; i < inputDataStoreGuids.Count; i++) {
                this.SetInputDataStoreGuid(i, inputDataStoreGuids[i]);
            }
        }

        public override void InitializeExecution()
        {
            this.BeginInitializeExecution();
            this.InitializeExecutionForInput();
        }

        /// <summary>
        /// Registers the input stores and checks their lists.
        /// </summary>
        protected virtual void InitializeExecutionForInput()
        {
            this.AddInputDataStores();
            this.CheckInputDataList(this.GetInputDataListList());
        }

        public override void Execute()
        {
            // The lists are fetched again on every call, with null at any port whose store is not
            // registered.
            this.ExecuteInternal(this.GetInputDataListList());
        }

        protected abstract void CheckInputDataList(IEnumerable<TsDataList> inputDataListList);

        protected abstract void ExecuteInternal(IEnumerable<TsDataList> inputDataListList);
    }
}
