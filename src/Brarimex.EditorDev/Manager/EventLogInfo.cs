/*
 * Immutable record of one event log entry: source, level, event id and message, all fixed by the
 * constructor.
 */
using Brarimex.Core;

namespace Brarimex.EditorDev.Manager
{
	public struct EventLogInfo
	{
		public readonly string Source;
		public readonly LogLevel LogLevel;
		public readonly EventId EventId;
		public readonly string Message;

		public EventLogInfo(string source, LogLevel logLevel, EventId eventId, string message)
		{
			Source = source;
			LogLevel = logLevel;
			EventId = eventId;
			Message = message;
		}
	}
}
