namespace Brarimex.Window.Core
{
    /// <summary>
    /// How a modal form was closed: OK when its presenter accepted the input, Cancel otherwise.
    /// </summary>
    public enum FormResult
    {
        OK,
        Cancel
    }
}
