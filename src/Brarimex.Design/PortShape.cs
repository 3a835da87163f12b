using Brarimex.Design.GraphicsEx;

internal abstract partial class PortShape
{
    #region Fields
    private bool _IsEditing;
    private int _X;
    private int _Y;
    private int _Right;
    private int _Bottom;
    private DsTextureTextObject _TextObject;
    private string _Name;
    #endregion Fields

    /// <summary>
    /// Half the side of a port marker; hit boxes are multiples of it.
    /// </summary>
    internal const int Size = 6;

    #region Constructor
    protected PortShape()
    {
    }
    #endregion Constructor

    #region Properties
    public bool IsEditing
    {
        get { return this._IsEditing; }
        set { this._IsEditing = value; }
    }

    internal int X
    {
        get { return this._X; }
        set { this._X = value; }
    }

    internal int Y
    {
        get { return this._Y; }
        set { this._Y = value; }
    }

    /// <summary>
    /// Right and Bottom hold the drag end point of the line drawn while IsEditing.
    /// </summary>
    internal int Right
    {
        get { return this._Right; }
        set { this._Right = value; }
    }

    internal int Bottom
    {
        get { return this._Bottom; }
        set { this._Bottom = value; }
    }

    /// <summary>
    /// The name label; null while the port has no name.
    /// </summary>
    protected DsTextureTextObject TextObject
    {
        get { return this._TextObject; }
        set { this._TextObject = value; }
    }

    protected string Name
    {
        get { return this._Name; }
        set { this._Name = value; }
    }
    #endregion Properties

    #region Functions
    /// <summary>
    /// Draw, hit-test and naming are per port kind; Dispose must release whatever the shape itself
    /// creates.
    /// </summary>
    internal abstract void Draw();
    internal abstract void Dispose();
    internal abstract bool IsInArea(int x, int y);
    internal abstract void SetName(string name);
    #endregion Functions
} // class PortShape
