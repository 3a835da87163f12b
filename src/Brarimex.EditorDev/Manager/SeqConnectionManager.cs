/*
 * Mirrors DataConnectionManager for sequence connections. Connections can be added or removed
 * plainly or with an undo entry, and Connect takes a to port first and a from port second.
 */
using System;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.To;

namespace Brarimex.EditorDev.Manager
{
	public interface SeqConnectionManager
	{
		event Action<DsSeqConnection> SeqConnectionAdded;

		event Action<DsSeqConnection> SeqConnectionRemoved;

		DsSeqConnectionCollection SeqConnectionCollection { get; }

		void AddSeqConnection(DsSeqConnection seqCon);

		void AddSeqConnectionAndPushUndoStack(DsSeqConnection seqCon);

		void RemoveSeqConnection(DsSeqConnection seqCon);

		void RemoveSeqConnectionAndPushUndoStack(DsSeqConnection seqCon);

		DsSeqConnection Connect(DsToPort toPort, DsFromPort fromPort);

		bool Contains(DsSeqConnection seqCon);

		void Clear();
	}
}
