using System;
using Brarimex.Task.Base;

namespace Brarimex.Task.Executer
{
    /// <summary>
    /// What a task may ask of the executer that runs it: a system task drives its child tasks
    /// through it, and any task may read the cancel flag or hand work to the main thread.
    /// </summary>
    public interface TsExecuter
    {
        /// <summary>
        /// Set when the run is to stop; long-running tasks poll it and throw TsCancelException.
        /// </summary>
        bool Cancel { get; }

        void InitializeExecution(TsTask task);

        void Execute(TsTask task);

        /// <summary>
        /// Finalizes the task, unless finalization is locked, in which case the call is dropped.
        /// </summary>
        void FinalizeExecution(TsTask task);

        void LockFinalization();

        void UnlockFinalization();

        /// <summary>
        /// Queues work that must run on the main (UI) thread, such as clipboard access.
        /// </summary>
        void AddMainThreadActionList(Action action);
    }
}
