/*
 * Declares an operation stack with Push, a Pop that returns an OperationSet, two Flush overloads
 * and Clear, each paired with an event.
 */
using System;
using System.Collections.Generic;

namespace Brarimex.EditorDev.Operation
{
	public interface OperationStack
	{
		event Action Cleared;

		event Action Pushed;

		event Action Poped;

		event Action Flushed;

		IEnumerable<BaseOperation> OperationList { get; }

		void Push(BaseOperation op);

		OperationSet Pop();

		void Flush();

		void Flush(OperationSet set);

		void Clear();
	}
}
