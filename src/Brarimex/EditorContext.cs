internal class EditorContext : global::Brarimex.EditorDev.DevContext
{
	private global::Spring.Context.IApplicationContext applicationContext;

	public global::Brarimex.Design.Container.DsCollection DsCollection
	{
		get
		{
			var dsCollection = applicationContext.GetObject(StringDecoder.Decode("{L|PSSZ\\KVPQ")) as global::Brarimex.Design.Container.DsCollection;
			return dsCollection;
		}
	}

	public global::Brarimex.Design.Component.DsComponentFactory DsComponentFactory
	{
		get
		{
			var dsComponentFactory = applicationContext.GetObject(StringDecoder.Decode("{L|PROPQZQKy^\\KPMF")) as global::Brarimex.Design.Component.DsComponentFactory;
			return dsComponentFactory;
		}
	}

	public global::Brarimex.EditorDev.Manager.FileManager FileManager
	{
		get
		{
			var fileManager = applicationContext.GetObject(StringDecoder.Decode("yVSZr^Q^XZM")) as global::Brarimex.EditorDev.Manager.FileManager;
			return fileManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ClipboardManager ClipboardManager
	{
		get
		{
			var clipboardManager = applicationContext.GetObject(StringDecoder.Decode("|SVO]P^M[r^Q^XZM")) as global::Brarimex.EditorDev.Manager.ClipboardManager;
			return clipboardManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ComponentManager ComponentManager
	{
		get
		{
			var componentManager = applicationContext.GetObject(StringDecoder.Decode("|PROPQZQKr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ComponentManager;
			return componentManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.DataConnectionManager DataConnectionManager
	{
		get
		{
			var dataConnectionManager = applicationContext.GetObject(StringDecoder.Decode("{^K^|PQQZ\\KVPQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.DataConnectionManager;
			return dataConnectionManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.PluginManager PluginManager
	{
		get
		{
			var pluginManager = applicationContext.GetObject(StringDecoder.Decode("oSJXVQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.PluginManager;
			return pluginManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.SeqConnectionManager SeqConnectionManager
	{
		get
		{
			var seqConnectionManager = applicationContext.GetObject(StringDecoder.Decode("lZN|PQQZ\\KVPQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.SeqConnectionManager;
			return seqConnectionManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ExecutionManager ExecutionManager
	{
		get
		{
			var executionManager = applicationContext.GetObject(StringDecoder.Decode("zGZ\\JKVPQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ExecutionManager;
			return executionManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.CanvasManager CanvasManager
	{
		get
		{
			var canvasManager = applicationContext.GetObject(StringDecoder.Decode("|^QI^Lr^Q^XZM")) as global::Brarimex.EditorDev.Manager.CanvasManager;
			return canvasManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ProjectManager ProjectManager
	{
		get
		{
			var projectManager = applicationContext.GetObject(StringDecoder.Decode("oMPUZ\\Kr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ProjectManager;
			return projectManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.EventLogManager EventLogManager
	{
		get
		{
			var eventLogManager = applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.EditorDev.Manager.EventLogManager;
			return eventLogManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ExecutionLogManager ExecutionLogManager
	{
		get
		{
			var executionLogManager = applicationContext.GetObject(StringDecoder.Decode("zGZ\\JKVPQsPXr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ExecutionLogManager;
			return executionLogManager;
		}
	}

	public global::Brarimex.Task.Data.TsDataManager TsDataManager
	{
		get
		{
			var tsDataManager = applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.Task.Data.TsDataManager;
			return tsDataManager;
		}
	}

	public global::Brarimex.EditorDev.Operation.OperationUndoStack OperationUndoStack
	{
		get
		{
			var undoStack = applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.EditorDev.Operation.OperationUndoStack;
			return undoStack;
		}
	}

	public global::Brarimex.EditorDev.Operation.OperationRedoStack OperationRedoStack
	{
		get
		{
			var redoStack = applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.EditorDev.Operation.OperationRedoStack;
			return redoStack;
		}
	}

	#region IDevContext Members

	public void Initialize()
	{
		applicationContext = new global::Spring.Context.Support.XmlApplicationContext(new[] {StringDecoder.Decode("LOMVQX\x11GRS")});
		CanvasManager.Initialize();
	}

	public object GetObject(string name)
	{
		return applicationContext.GetObject(name);
	}

	#endregion

	/// <summary>
	/// The container Initialize built; the start hands it on to DesignAppContext.Initialize.
	/// </summary>
	public global::Spring.Context.IApplicationContext ApplicationContext
	{
		get { return applicationContext; }
	}

	#region Singleton

	public EditorContext()
	{
	}

	private static readonly EditorContext instance = new EditorContext();

	public static EditorContext GetDevContext()
	{
		return instance;
	}

	#endregion
}
