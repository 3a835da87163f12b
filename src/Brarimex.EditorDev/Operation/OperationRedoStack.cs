namespace Brarimex.EditorDev.Operation
{
	/// <summary>
	/// Redo stack: the operation sets taken back by undo, which the undo stack clears on a fresh edit.
	/// </summary>
	public interface OperationRedoStack : OperationStack
	{
	}
}
