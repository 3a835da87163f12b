namespace Brarimex.Utility.Link
{
    /// <summary>
    /// One end of a two-way link between peers (a port and its connection); the same rule as
    /// ParentLink applies.
    /// </summary>
    public interface SiblingLink<T>
    {
        bool AddSiblingLink(T sibling);

        bool RemoveSiblingLink(T sibling);
    }
}
