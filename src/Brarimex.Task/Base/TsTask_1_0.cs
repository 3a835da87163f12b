using Brarimex.Task.Data;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// A task with one input and no output.
    /// </summary>
    public abstract class TsTask_1_0 : TsTaskImpl
    {
        protected TsTask_1_0(string definitionPath, TsDataStoreGuid inputDataStoreGuid) : base(definitionPath)
        {
            this.SetInputDataStoreGuid(0, inputDataStoreGuid);
        }

        public override void InitializeExecution()
        {
            this.BeginInitializeExecution();
            this.InitializeExecutionForInput();
        }

        /// <summary>
        /// Registers the input store and checks its list.
        /// </summary>
        protected virtual void InitializeExecutionForInput()
        {
            this.AddInputDataStores();
            this.CheckInputDataList(this.GetInputDataList(0));
        }

        /// <summary>
        /// Reads the input list as it is now; null when no store holds the input.
        /// </summary>
        public override void Execute()
        {
            this.ExecuteInternal(this.GetInputDataList(0));
        }

        protected abstract void CheckInputDataList(TsDataList inputDataList);

        protected abstract void ExecuteInternal(TsDataList inputDataList);
    }
}
