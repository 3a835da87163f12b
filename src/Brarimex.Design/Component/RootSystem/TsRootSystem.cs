using Brarimex.Task.Base;

namespace Brarimex.Design.Component.RootSystem
{
    /// <summary>
    /// Runtime task of a job. The executer only calls a job's Execute, so Execute runs the whole
    /// job: it initializes every child task, executes them, and finalizes them, in order, through
    /// the executer.
    /// </summary>
    public class TsRootSystem : TsTaskImpl
    {
        public TsRootSystem(string definitionPath)
            : base(definitionPath)
        {
        }

        public override void InitializeExecution()
        {
            this.ChildTaskList.ForEach(task => this.Executer.InitializeExecution(task));
        }

        public override void Execute()
        {
            this.InitializeExecution();
            try
            {
                this.ChildTaskList.ForEach(task => this.Executer.Execute(task));
            }
            finally
            {
                this.FinalizeExecution();
            }
        }

        public override void FinalizeExecution()
        {
            this.ChildTaskList.ForEach(task => this.Executer.FinalizeExecution(task));
        }
    }
}
