/*
 * Base of a task that reads any number of input stores and writes one output store. The input keys
 * take ports from 0 upward in the given order. Initialization registers and checks all inputs
 * before it creates the output, and Execute passes the current input lists with the output list,
 * which the subclass fills in place.
 */
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Data;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// A task with any number of inputs and one output.
    /// </summary>
    public abstract class TsTask_N_1 : TsTaskImpl
    {
        protected TsTask_N_1(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid)
            : base(definitionPath)
        {
            var inputDataStoreGuids = inputDataStoreGuidList.ToList();
            for (int i = 0; i < inputDataStoreGuids.Count; i++) {
                this.SetInputDataStoreGuid(i, inputDataStoreGuids[i]);
            }
            // The output key is kept in its own list, so its index is 0 whatever the number of
            // inputs.
            this.SetOutputDataStoreGuid(0, outputDataStoreGuid);
        }

        public override void InitializeExecution()
        {
            this.BeginInitializeExecution();
            this.InitializeExecutionForInput();
            // This runs only once the inputs have passed the check, so a throw there leaves no
            // output store registered.
            this.InitializeExecutionForOutput();
        }

        protected virtual void InitializeExecutionForInput()
        {
            this.AddInputDataStores();
            this.CheckInputDataList(this.GetInputDataListList());
        }

        protected virtual void InitializeExecutionForOutput()
        {
            this.CreateOutputDataList(out TsDataList outputDataList);
            this.AddOutputDataStores(new[] { outputDataList });
        }

        public override void Execute()
        {
            this.ExecuteInternal(this.GetInputDataListList(), this.GetOutputDataList(0));
        }

        protected abstract void CheckInputDataList(IEnumerable<TsDataList> inputDataListList);

        protected abstract void CreateOutputDataList(out TsDataList outputDataList);

        protected abstract void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList);
    }
}
