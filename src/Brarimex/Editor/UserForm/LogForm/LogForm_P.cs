/*
 * Forwards log entries and clear notices from an execution log manager and an event log manager
 * into the log view. Create stores the managers before setting View, and OnViewSet then subscribes
 * four handlers to them. Each handler wraps its view call in InvokeForm, which the view runs
 * through Control.Invoke, so the manager's thread waits until the list has changed.
 */
using System;
using Brarimex.Core;
using Brarimex.EditorDev.Manager;
using Brarimex.Window.ChildForm;
using Brarimex.Window.ParentForm;

namespace Brarimex.Editor.UserForm.LogForm
{
    /// <summary>
    /// Presenter of the log panel: it mirrors what the execution and event log managers announce
    /// into the view, on the view's thread.
    /// </summary>
    public class LogForm_P : ChildForm_P<LogForm_VI>
    {
        /// <summary>
        /// No handler list is kept here: add and remove go straight to the view's event, so View
        /// must be set before anyone subscribes.
        /// </summary>
        public override event Action<bool> Form_VisibleChanged
        {
            add { this.View.Form_VisibleChanged += value; }
            remove { this.View.Form_VisibleChanged -= value; }
        }

        private ExecutionLogManager executionLogManager;
        private EventLogManager eventLogManager;

        public LogForm_P(ParentForm_PI parentForm_P)
            : base(parentForm_P)
        {
        }

        /// <summary>
        /// The managers are assigned before View, because setting View subscribes to them.
        /// </summary>
        public static LogForm_P Create(ParentForm_PI parentForm_PI, ExecutionLogManager executionLogManager, EventLogManager eventLogManager)
        {
            var logForm_P = new LogForm_P(parentForm_PI);
            logForm_P.executionLogManager = executionLogManager;
            logForm_P.eventLogManager = eventLogManager;
            logForm_P.View = new LogForm_V();
            return logForm_P;
        }

        protected override void OnViewSet()
        {
            // The managers are read here, so they must already be assigned when View is set.
            base.OnViewSet();
            this.executionLogManager.ExecutionLogAdded += this.ExecutionLogManager_ExecutionLogAdded;
            this.executionLogManager.ExecutionLogCleared += this.ExecutionLogManager_ExecutionLogCleared;
            this.eventLogManager.EventLogAdded += this.EventLogManager_EventLogAdded;
            this.eventLogManager.EventLogCleared += this.EventLogManager_EventLogCleared;
        }

        private void ExecutionLogManager_ExecutionLogAdded(string executionLog)
        {
            // The lambda captures the text so that it reaches the view's thread.
            this.View.InvokeForm(() => this.View.AddExecutionLog(executionLog));
        }

        private void ExecutionLogManager_ExecutionLogCleared()
        {
            // Clearing takes no arguments, so the view's method is passed as the Action itself.
            this.View.InvokeForm(this.View.ClearExecutionLog);
        }

        private void EventLogManager_EventLogAdded(string source, LogLevel logLevel, EventId eventId, string message)
        {
            this.View.InvokeForm(() => this.View.AddEventLog(source, logLevel, eventId, message));
        }

        private void EventLogManager_EventLogCleared()
        {
            this.View.InvokeForm(this.View.ClearEventLog);
        }
    }
}
