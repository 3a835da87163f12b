using System;
using System.Drawing;
using Brarimex.Design.Component.Base;

namespace Brarimex.EditorDev.Command
{
	/// <summary>
	/// Wraps three delegates so a component type can be created, named and checked without a
	/// subclass. Each method invokes its delegate directly, so a null delegate throws when called.
	/// </summary>
	public class ComponentCreationCommand
	{
		private Func<Point, string, DsComponentImpl, DsComponentImpl> createComponentFunc;
		private Func<string> getNameFunc;
		private Func<DsComponentImpl, DsComponentImpl, string> canCreateFunc;

		public ComponentCreationCommand(Func<Point, string, DsComponentImpl, DsComponentImpl> createComponentFunc, Func<string> getNameFunc, Func<DsComponentImpl, DsComponentImpl, string> canCreateFunc)
		{
			this.createComponentFunc = createComponentFunc;
			this.getNameFunc = getNameFunc;
			this.canCreateFunc = canCreateFunc;
		}

		public DsComponentImpl Create(Point p, string newName, DsComponentImpl parent)
		{
			return createComponentFunc.Invoke(p, newName, parent);
		}

		public string GetName()
		{
			return getNameFunc.Invoke();
		}

		/// <summary>
		/// Returns a string rather than a bool; its meaning is decided entirely by the supplied
		/// canCreateFunc.
		/// </summary>
		public string CanCreate(DsComponentImpl parent, DsComponentImpl current)
		{
			return canCreateFunc.Invoke(parent, current);
		}
	}
}

namespace Brarimex.EditorDev
{
	using Brarimex.EditorDev.Manager;
	using Brarimex.EditorDev.Operation;
	using Brarimex.Design.Component;
	using Brarimex.Design.Container;
	using Brarimex.Task.Data;

	/// <summary>
	/// Single access point to every editor manager, the undo and redo stacks, and the design
	/// collection and factory.
	/// </summary>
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

		/// <summary>
		/// Looks up an object by name; what names are accepted depends on the implementation.
		/// </summary>
		object GetObject(string name);
	}
}
