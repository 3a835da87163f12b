using System;
using System.Linq;
using System.Threading;
using Brarimex.Controller.Executer;
using Brarimex.Core;
using Brarimex.Design.Container;
using Brarimex.EditorDev.Manager;
using Brarimex.Task.Data;

namespace Brarimex.Editor.Manager
{
	/// <summary>
	/// Runs the job on show with the single-thread executer, on a worker thread. The Request methods
	/// only announce (Started, StopRequested) and ask the run to stop; Start and Stop are what the
	/// execution state chart calls on its way into and out of running.
	/// </summary>
	public class ExecutionManagerImpl : ExecutionManager
	{
		#region Event

		public event Action Started;
		public event Action StopRequested;
		public event Action Stoped;

		#endregion

		private CtSingleThreadExecuter executer;

		public CanvasManager CanvasManager { private get; set; }
		public DsCollection DsCollection { private get; set; }
		public TsDataManager TsDataManager { private get; set; }
		public ExecutionLogManager ExecutionLogManager { private get; set; }
		public EventLogManager EventLogManager { private get; set; }

		/// <summary>
		/// Clears the logs of the last run.
		/// </summary>
		public void Initialize()
		{
			this.ExecutionLogManager.ClearExecutionLog();
			this.EventLogManager.ClearEventLog();
		}

		/// <summary>
		/// Numbers the components in the order the wires give, then builds the tasks of the job on
		/// show; the executer writes into the execution and event logs.
		/// </summary>
		public void Prepare()
		{
			this.DsCollection.UpdateSequenceNumbers();
			this.executer = new CtSingleThreadExecuter(this.CanvasManager.ActiveRootSystemComponent, this.TsDataManager,
				(logLevel, message) => this.ExecutionLogManager.AddExecutionLog(message), this.EventLogManager.AddEventLog);
		}

		public void StartRequest()
		{
			if (this.Started != null) {
				this.Started();
			}
		}

		/// <summary>
		/// Asks the running executer to stop at its next step.
		/// </summary>
		public void StopRequest()
		{
			this.executer.Cancel = true;
			if (this.StopRequested != null) {
				this.StopRequested();
			}
		}

		/// <summary>
		/// Runs the prepared tasks on a worker thread, which raises Stoped when they end. The thread
		/// does not keep the program alive when the main window closes.
		/// </summary>
		public void Start()
		{
			var runningExecuter = this.executer;
			var thread = new Thread(() => {
				runningExecuter.Execute();
				if (this.Stoped != null) {
					this.Stoped();
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Ends the run: a run still going stops at its next step. Then runs, on the calling (main)
		/// thread, the actions the run left for the main thread, such as setting the clipboard; an
		/// action that fails is logged as a fault of the run.
		/// </summary>
		public void Stop()
		{
			this.executer.Cancel = true;
			foreach (var action in this.executer.MainThreadActionList.ToList()) {
				try {
					action();
				}
				catch (Exception ex) {
					this.EventLogManager.AddEventLog(this.CanvasManager.ActiveRootSystemComponent.DefinitionPath, LogLevel.Error, EventId.Execute, ex.Message);
				}
			}
		}
	}
}
