namespace Brarimex.Design.GraphicsEx
{
    /// <summary>
    /// Something placed at a point of the sheet.
    /// </summary>
    public interface DsHasLocation
    {
        int X { get; }

        int Y { get; }
    }
}
