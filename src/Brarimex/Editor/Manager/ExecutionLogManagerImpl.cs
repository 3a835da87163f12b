/*
 * Keeps an in-memory list of execution log lines guarded by a lock on the instance and hands out
 * array snapshots. Events are raised after the lock is released, on the thread that added or
 * cleared.
 */
using System;
using System.Collections.Generic;
using Brarimex.EditorDev.Manager;

namespace Brarimex.Editor.Manager
{
	public class ExecutionLogManagerImpl : ExecutionLogManager
	{
		#region Event

		public event Action<string> ExecutionLogAdded;
		public event Action ExecutionLogCleared;

		#endregion

		private List<string> listExecLog = new List<string>();

		public IEnumerable<string> ExecutionLogList
		{
			get { lock (this) { return listExecLog.ToArray(); } }
		}


		public void AddExecutionLog(string executionLog)
		{
			lock (this) {
				listExecLog.Add(executionLog);
			}
			if (ExecutionLogAdded != null) {
				ExecutionLogAdded(executionLog);
			}
		}


		public void ClearExecutionLog()
		{
			lock (this) {
				listExecLog.Clear();
			}
			if (ExecutionLogCleared != null) {
				ExecutionLogCleared();
			}
		}
	}
}
