using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.Data;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// A task with one input and any number of outputs.
    /// </summary>
    public abstract class TsTask_1_N : TsTaskImpl
    {
        protected struct Constants
        {
            public const int InputPortIndex = 0;
        }

        protected TsTask_1_N(string definitionPath, TsDataStoreGuid inputDataStoreGuid, IEnumerable<TsDataStoreGuid> outputDataStoreGuidList)
            : base(definitionPath)
        {
            this.SetInputDataStoreGuid(Constants.InputPortIndex, inputDataStoreGuid);
            var outputDataStoreGuids = outputDataStoreGuidList.ToList();
            for (int i = 0; i < outputDataStoreGuids.Count; i++) {
                this.SetOutputDataStoreGuid(i, outputDataStoreGuids[i]);
            }
        }

        public override void InitializeExecution()
        {
            this.BeginInitializeExecution();
            this.InitializeExecutionForInput();
            this.InitializeExecutionForOutput();
        }

        protected virtual void InitializeExecutionForInput()
        {
            this.AddInputDataStores();
            this.CheckInputDataList(this.GetInputDataList(Constants.InputPortIndex));
        }

        /// <summary>
        /// Registers the created lists, one per output port in order. The lists may be shared
        /// with other stores (a demultiplexer hands on the inner lists of its input).
        /// </summary>
        protected virtual void InitializeExecutionForOutput()
        {
            this.CreateOutputDataList(out List<TsDataList> outputDataListList);
            this.AddOutputDataStores(outputDataListList);
        }

        /// <summary>
        /// Reads the input list as it is now and writes into the output lists in place; they are
        /// not cleared first, since they may belong to someone else.
        /// </summary>
        public override void Execute()
        {
            var outputDataListList = Enumerable.Range(0, this.OutputLength).Select(this.GetOutputDataList).ToList();
            this.ExecuteInternal(this.GetInputDataList(Constants.InputPortIndex), outputDataListList);
        }

        protected abstract void CheckInputDataList(TsDataList inputDataList);

        protected abstract void CreateOutputDataList(out List<TsDataList> outputDataListList);

        protected abstract void ExecuteInternal(TsDataList inputDataList, IEnumerable<TsDataList> outputDataListList);
    }
}
