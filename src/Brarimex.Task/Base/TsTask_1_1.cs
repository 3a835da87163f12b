using Brarimex.Task.Data;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// A task with one input and one output.
    /// </summary>
    public abstract class TsTask_1_1 : TsTaskImpl
    {
        protected TsTask_1_1(string definitionPath, TsDataStoreGuid inputDataStoreGuid, TsDataStoreGuid outputDataStoreGuid)
            : base(definitionPath)
        {
            this.SetInputDataStoreGuid(0, inputDataStoreGuid);
            this.SetOutputDataStoreGuid(0, outputDataStoreGuid);
        }

        /// <summary>
        /// The input is registered and checked before the output is created, because the output's
        /// type may follow the input's.
        /// </summary>
        public override void InitializeExecution()
        {
            this.BeginInitializeExecution();
            this.InitializeExecutionForInput();
            this.InitializeExecutionForOutput();
        }

        protected virtual void InitializeExecutionForInput()
        {
            this.AddInputDataStores();
            this.CheckInputDataList(this.GetInputDataList(0));
        }

        protected virtual void InitializeExecutionForOutput()
        {
            this.CreateOutputDataList(out TsDataList outputDataList);
            this.AddOutputDataStores(new[] { outputDataList });
        }

        /// <summary>
        /// Reads the input list as it is now and writes into the output list in place.
        /// </summary>
        public override void Execute()
        {
            this.ExecuteInternal(this.GetInputDataList(0), this.GetOutputDataList(0));
        }

        protected abstract void CheckInputDataList(TsDataList inputDataList);

        protected abstract void CreateOutputDataList(out TsDataList outputDataList);

        protected abstract void ExecuteInternal(TsDataList inputDataList, TsDataList outputDataList);
    }
}
