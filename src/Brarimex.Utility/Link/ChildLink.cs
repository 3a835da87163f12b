namespace Brarimex.Utility.Link
{
    /// <summary>
    /// The parent's end of a two-way parent/child link; the same rule as ParentLink applies.
    /// </summary>
    public interface ChildLink<T>
    {
        bool AddChildLink(T child);

        bool RemoveChildLink(T child);
    }
}
