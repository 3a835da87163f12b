/*
 * Keeps event log entries in memory and tells listeners of each addition and each clearing. Adding
 * and clearing lock the instance, and the events are raised after the lock is released, on the
 * caller's thread.
 */
using System;
using System.Collections.Generic;
using Brarimex.Core;
using Brarimex.EditorDev.Manager;

namespace Brarimex.Editor.Manager
{
	public class EventLogManagerImpl : EventLogManager
	{
		#region Event

		/// <summary>
		/// Receives the same arguments, in the same order, that AddEventLog was given.
		/// </summary>
		public event Action<String, LogLevel, EventId, String> EventLogAdded;
		public event Action EventLogCleared;

		#endregion

		private List<EventLogInfo> listEventLog = new List<EventLogInfo>();

		public IEnumerable<EventLogInfo> EventLogInfoList
		{
			get { return listEventLog; }
		}


		public void AddEventLog(String source, LogLevel logLevel, EventId eventId, String message)
		{
			lock (this) {
				listEventLog.Add(new EventLogInfo(source, logLevel, eventId, message));
			}
			if (EventLogAdded != null) {
				EventLogAdded(source, logLevel, eventId, message);
			}
		}


		public void ClearEventLog()
		{
			lock (this) {
				listEventLog.Clear();
			}
			if (EventLogCleared != null) {
				EventLogCleared();
			}
		}
	}
}
