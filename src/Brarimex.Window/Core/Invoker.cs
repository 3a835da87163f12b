namespace Brarimex.Window.Core
{
    /// <summary>
    /// Marks a view that runs work on its own UI thread; the view interface that extends it declares how.
    /// </summary>
    public interface Invoker
    {
    }
}
