/*
 * Declares an undoable operation: Undo, Redo, and a name and detail string.
 */
namespace Brarimex.EditorDev.Operation
{
	public interface BaseOperation
	{
		void Undo();

		void Redo();

		string GetName();

		string GetDetail();
	}
}
