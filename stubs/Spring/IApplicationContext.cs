// Stand-in for Spring.NET's IApplicationContext, with only the member the editor calls.
namespace Spring.Context
{
    /// <summary>
    /// A container of named objects.
    /// </summary>
    public interface IApplicationContext
    {
        /// <summary>
        /// Returns the object held under the given id, or null when the container holds none under it.
        /// </summary>
        object GetObject(string name);
    }
}
