using System;
using System.Collections.Generic;
using Brarimex.Core;
using Brarimex.Task.Data;
using Brarimex.Task.Executer;

namespace Brarimex.Task.Base
{
    /// <summary>
    /// The run-time counterpart of a design component. The executer gives it the data manager and
    /// itself, then runs its three phases in order: InitializeExecution (register the stores it
    /// reads and create those it writes), Execute (any number of times), FinalizeExecution
    /// (release its stores).
    /// </summary>
    public interface TsTask
    {
        TsDataManager DataManager { get; set; }

        TsExecuter Executer { get; set; }

        Action<LogLevel, string> ExecutionLogWrite { get; set; }

        /// <summary>
        /// The tasks of the child components, in sequence order; empty for a task without children.
        /// </summary>
        List<TsTask> ChildTaskList { get; set; }

        void InitializeExecution();

        void Execute();

        void FinalizeExecution();
    }
}
