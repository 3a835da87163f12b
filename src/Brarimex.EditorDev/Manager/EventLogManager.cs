/*
 * Declares an event log whose entries are read back as EventLogInfo values. The EventLogAdded
 * event passes the same four fields separately, in the same order as AddEventLog.
 */
using System;
using System.Collections.Generic;
using Brarimex.Core;

namespace Brarimex.EditorDev.Manager
{
	public interface EventLogManager
	{
		event Action<String, LogLevel, EventId, String> EventLogAdded;

		event Action EventLogCleared;

		IEnumerable<EventLogInfo> EventLogInfoList { get; }

		void AddEventLog(String source, LogLevel logLevel, EventId eventId, String message);

		void ClearEventLog();
	}
}
