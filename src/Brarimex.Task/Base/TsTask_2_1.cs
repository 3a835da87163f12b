/*
 * Base of a task that reads two input stores and writes one output store. InitializeExecution
 * registers this task as an owner of both inputs, checks the two lists together, then creates and
 * registers the output. Execute passes both current input lists and the output list, which the
 * subclass fills in place.
 */
using Brarimex.Task.Data;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// A task with two inputs and one output.
    /// </summary>
    public abstract class TsTask_2_1 : TsTaskImpl
    {
        protected struct Constants
        {
            public const int InputPortIndex0 = 0;
            public const int InputPortIndex1 = 1;
        }

        protected TsTask_2_1(string definitionPath, TsDataStoreGuid inputDataStoreGuid0, TsDataStoreGuid inputDataStoreGuid1,
            TsDataStoreGuid outputDataStoreGuid)
            : base(definitionPath)
        {
            this.SetInputDataStoreGuid(Constants.InputPortIndex0, inputDataStoreGuid0);
            this.SetInputDataStoreGuid(Constants.InputPortIndex1, inputDataStoreGuid1);
            this.SetOutputDataStoreGuid(0, outputDataStoreGuid);
        }

        public override void InitializeExecution()
        {
            // A second call throws TsAlreadyInitializedException before anything is registered
            // again.
            this.BeginInitializeExecution();
            this.InitializeExecutionForInput();
            // This step runs only after the check has passed, so a failing check leaves no output
            // store registered.
            this.InitializeExecutionForOutput();
        }

        protected virtual void InitializeExecutionForInput()
        {
            this.AddInputDataStores();
            // Either list is null when no store is registered under that input's key. The check
            // receives both lists at once, so it can judge one against the other.
            this.CheckInputDataList(this.GetInputDataList(Constants.InputPortIndex0), this.GetInputDataList(Constants.InputPortIndex1));
        }

        protected virtual void InitializeExecutionForOutput()
        {
            this.CreateOutputDataList(out TsDataList outputDataList);
            this.AddOutputDataStores(new[] { outputDataList });
        }

        public override void Execute()
        {
            // All three lists are looked up through the data manager on each call rather than kept
            // from initialize time.
            this.ExecuteInternal(this.GetInputDataList(Constants.InputPortIndex0), this.GetInputDataList(Constants.InputPortIndex1),
                this.GetOutputDataList(0));
        }

        protected abstract void CheckInputDataList(TsDataList inputDataList0, TsDataList inputDataList1);

        protected abstract void CreateOutputDataList(out TsDataList outputDataList);

        protected abstract void ExecuteInternal(TsDataList inputDataList0, TsDataList inputDataList1, TsDataList outputDataList);
    }
}
