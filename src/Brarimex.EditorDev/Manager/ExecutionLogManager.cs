/*
 * Declares a log of plain strings that are added one at a time, read back as a sequence and
 * cleared, with an event for each.
 */
using System;
using System.Collections.Generic;

namespace Brarimex.EditorDev.Manager
{
	public interface ExecutionLogManager
	{
		event Action<string> ExecutionLogAdded;

		event Action ExecutionLogCleared;

		IEnumerable<string> ExecutionLogList { get; }

		void AddExecutionLog(string executionLog);

		void ClearExecutionLog();
	}
}
