/*
 * Gathers the editor's shared services as read-only properties, so code holding a DevContext
 * reaches the managers, the undo and redo stacks, the component collection and the factory through
 * one object. GetObject takes a name and returns an untyped object.
 */
namespace Brarimex.EditorDev
{
	using Brarimex.EditorDev.Manager;
	using Brarimex.EditorDev.Operation;
	using Brarimex.Design.Component;
	using Brarimex.Design.Container;
	using Brarimex.Task.Data;

	public interface DevContext
	{
		CanvasManager CanvasManager { get; }

		FileManager FileManager { get; }

		TsDataManager TsDataManager { get; }

		EventLogManager EventLogManager { get; }

		ExecutionLogManager ExecutionLogManager { get; }

		ClipboardManager ClipboardManager { get; }

		ComponentManager ComponentManager { get; }

		DataConnectionManager DataConnectionManager { get; }

		SeqConnectionManager SeqConnectionManager { get; }

		PluginManager PluginManager { get; }

		ExecutionManager ExecutionManager { get; }

		OperationUndoStack OperationUndoStack { get; }

		OperationRedoStack OperationRedoStack { get; }

		DsCollection DsCollection { get; }

		DsComponentFactory DsComponentFactory { get; }

		object GetObject(string name);
	}
}
