/// <summary>
/// Serves as the editor's shared lookup point over a Spring XML application context. GetDevContext
/// returns one static instance. Initialize builds the container from a decoded resource name and
/// then initializes the canvas manager. Each property looks up its object by a decoded name on
/// every access. Nothing can be resolved before Initialize runs, since the container field is null
/// until then.
/// </summary>
internal class EditorContext : global::Brarimex.EditorDev.DevContext
{
	private global::Spring.Context.IApplicationContext applicationContext;

	public global::Brarimex.Design.Container.DsCollection DsCollection
	{
		get
		{
			// Uses the same decoded key as DesignAppContext.DsCollection, so once both hold this
			// container they resolve the same entry; the as cast gives null instead of throwing if
			// its type differs.
			return applicationContext.GetObject(StringDecoder.Decode("{L|PSSZ\\KVPQ")) as global::Brarimex.Design.Container.DsCollection;
		}
	}

	/// <summary>
	/// Like every typed property here, nothing is cached: each read performs a fresh container
	/// lookup.
	/// </summary>
	public global::Brarimex.Design.Component.DsComponentFactory DsComponentFactory
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("{L|PROPQZQKy^\\KPMF")) as global::Brarimex.Design.Component.DsComponentFactory;
		}
	}

	public global::Brarimex.EditorDev.Manager.FileManager FileManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("yVSZr^Q^XZM")) as global::Brarimex.EditorDev.Manager.FileManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ClipboardManager ClipboardManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("|SVO]P^M[r^Q^XZM")) as global::Brarimex.EditorDev.Manager.ClipboardManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ComponentManager ComponentManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("|PROPQZQKr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ComponentManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.DataConnectionManager DataConnectionManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("{^K^|PQQZ\\KVPQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.DataConnectionManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.PluginManager PluginManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("oSJXVQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.PluginManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.SeqConnectionManager SeqConnectionManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("lZN|PQQZ\\KVPQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.SeqConnectionManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ExecutionManager ExecutionManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("zGZ\\JKVPQr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ExecutionManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.CanvasManager CanvasManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("|^QI^Lr^Q^XZM")) as global::Brarimex.EditorDev.Manager.CanvasManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ProjectManager ProjectManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("oMPUZ\\Kr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ProjectManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.EventLogManager EventLogManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.EditorDev.Manager.EventLogManager;
		}
	}

	public global::Brarimex.EditorDev.Manager.ExecutionLogManager ExecutionLogManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("zGZ\\JKVPQsPXr^Q^XZM")) as global::Brarimex.EditorDev.Manager.ExecutionLogManager;
		}
	}

	public global::Brarimex.Task.Data.TsDataManager TsDataManager
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.Task.Data.TsDataManager;
		}
	}

	public global::Brarimex.EditorDev.Operation.OperationUndoStack OperationUndoStack
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.EditorDev.Operation.OperationUndoStack;
		}
	}

	public global::Brarimex.EditorDev.Operation.OperationRedoStack OperationRedoStack
	{
		get
		{
			return applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.EditorDev.Operation.OperationRedoStack;
		}
	}

	#region IDevContext Members

	public void Initialize()
	{
		// Each call builds a new container and replaces the old one, so objects resolved earlier
		// came from the previous container.
		applicationContext = new global::Spring.Context.Support.XmlApplicationContext(new[] {StringDecoder.Decode("LOMVQX\x11GRS")});
		// CanvasManager is resolved from the container just assigned, so this call must follow the
		// assignment.
		CanvasManager.Initialize();
	}

	/// <summary>
	/// Passes any name straight to the container, so a caller can reach objects that no typed
	/// property covers.
	/// </summary>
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

	/// <summary>
	/// The constructor does not build the container; that happens only in Initialize.
	/// </summary>
	public EditorContext()
	{
	}

	/// <summary>
	/// Created during type initialization, so GetDevContext always returns this one instance,
	/// though the public constructor still allows others to be made.
	/// </summary>
	private static readonly EditorContext instance = new EditorContext();

	public static EditorContext GetDevContext()
	{
		return instance;
	}

	#endregion
}
