/*
 * Declares the contract for data connections. A connection can be added or removed either plainly
 * or with an undo entry, created by Connect from an output port to an input port, tested with
 * Contains, and cleared. Events report each addition and removal.
 */
using System;
using Brarimex.Design.Connection;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;

namespace Brarimex.EditorDev.Manager
{
	public interface DataConnectionManager
	{
		event Action<DsDataConnection> DataConnectionAdded;

		event Action<DsDataConnection> DataConnectionRemoved;

		DsDataConnectionCollection DataConnectionCollection { get; }

		void AddDataConnection(DsDataConnection dataCon);

		void AddDataConnectionAndPushUndoStack(DsDataConnection dataCon);

		void RemoveDataConnection(DsDataConnection dataCon);

		void RemoveDataConnectionAndPushUndoStack(DsDataConnection dataCon);

		DsDataConnection Connect(DsOutputPort outputPort, DsInputPort inputPort);

		bool Contains(DsDataConnection dataCon);

		void Clear();
	}
}
