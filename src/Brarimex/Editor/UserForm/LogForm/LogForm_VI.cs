using System;
using Brarimex.Core;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;
using Brarimex.Window.Core;

namespace Brarimex.Editor.UserForm.LogForm
{
    /// <summary>
    /// The log panel: the lines of the execution log and the entries of the event log of the last
    /// run.
    /// </summary>
    public interface LogForm_VI : ChildForm_VI, BaseForm_VI, Invoker, IDisposable
    {
        /// <summary>
        /// Raised with the view's new visibility when it is shown or hidden.
        /// </summary>
        event Action<bool> Form_VisibleChanged;

        /// <summary>
        /// Runs the action on the view's thread; the logs are written from the thread that runs the
        /// project.
        /// </summary>
        void InvokeForm(Action action);

        void AddExecutionLog(string executionLog);

        void ClearExecutionLog();

        void AddEventLog(string source, LogLevel logLevel, EventId eventId, string message);

        void ClearEventLog();
    }
}
