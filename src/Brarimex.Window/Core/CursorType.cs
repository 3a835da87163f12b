namespace Brarimex.Window.Core
{
    /// <summary>
    /// The cursor the canvas shows: the default one, or the one of a move, paste or resize in progress.
    /// </summary>
    public enum CursorType
    {
        Default,
        Move,
        Paste,
        Size
    }
}
