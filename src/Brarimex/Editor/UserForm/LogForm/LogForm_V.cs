using System;
using System.Windows.Forms;
using Brarimex.Core;
using Brarimex.Window.ChildForm;
using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Editor.UserForm.LogForm
{
    /// <summary>
    /// The log panel, docked at the bottom of the main window: the event log (one row per entry:
    /// component, level, stage and message) and the execution log (one line per entry).
    /// </summary>
    public partial class LogForm_V : ChildForm_V, LogForm_VI
    {
        public LogForm_V()
        {
            this.InitializeComponent();
            this.State = this.DefaultState;
        }

        public override DockState DefaultState
        {
            get { return DockState.DockBottom; }
        }

        /// <summary>
        /// DockPanel Suite matches saved layouts by this string.
        /// </summary>
        public override string PersistString
        {
            get { return "Brarimex.Editor.UserForm.LogForm.LogForm"; }
        }

        #region LogForm_VI Members

        public void InvokeForm(Action action)
        {
            this.Invoke(action);
        }

        public void AddExecutionLog(string executionLog)
        {
            this.executionLogListBox.Items.Add(executionLog);
            this.executionLogListBox.TopIndex = this.executionLogListBox.Items.Count - 1;
        }

        public void ClearExecutionLog()
        {
            this.executionLogListBox.Items.Clear();
        }

        /// <summary>
        /// An error is shown in red.
        /// </summary>
        public void AddEventLog(string source, LogLevel logLevel, EventId eventId, string message)
        {
            var item = new ListViewItem(new[] { source, logLevel.ToString(), eventId.ToString(), message });
            if (logLevel == LogLevel.Error) {
                item.ForeColor = System.Drawing.Color.Red;
            }
            this.eventLogListView.Items.Add(item);
            item.EnsureVisible();
        }

        public void ClearEventLog()
        {
            this.eventLogListView.Items.Clear();
        }

        #endregion
    }
}
