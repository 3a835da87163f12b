using Brarimex.Task.Data;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// A task with no input and one output.
    /// </summary>
    public abstract class TsTask_0_1 : TsTaskImpl
    {
        protected TsTask_0_1(string definitionPath, TsDataStoreGuid outputDataStoreGuid) : base(definitionPath)
        {
            this.SetOutputDataStoreGuid(0, outputDataStoreGuid);
        }

        public override void InitializeExecution()
        {
            this.BeginInitializeExecution();
            this.InitializeExecutionForOutput();
        }

        /// <summary>
        /// Creates the output list and registers it as the output store.
        /// </summary>
        protected virtual void InitializeExecutionForOutput()
        {
            this.CreateOutputDataList(out TsDataList outputDataList);
            this.AddOutputDataStores(new[] { outputDataList });
        }

        /// <summary>
        /// Writes into the output list created at initialize time, in place.
        /// </summary>
        public override void Execute()
        {
            this.ExecuteInternal(this.GetOutputDataList(0));
        }

        protected abstract void CreateOutputDataList(out TsDataList outputDataList);

        protected abstract void ExecuteInternal(TsDataList outputDataList);
    }
}
