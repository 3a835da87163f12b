/*
 * Extends OperationStack with a write-only redo stack and a push that also clears that redo stack.
 */
namespace Brarimex.EditorDev.Operation
{
	public interface OperationUndoStack : OperationStack
	{
		OperationStack OperationRedoStack { set; }

		void PushAndClearRedoStack(BaseOperation op);
	}
}
