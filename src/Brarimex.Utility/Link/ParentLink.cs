namespace Brarimex.Utility.Link
{
    /// <summary>
    /// The child's end of a two-way parent/child link. An implementer sets or clears its own end
    /// first, then calls the other end; it returns false when its end already was so, which ends
    /// the mutual calls.
    /// </summary>
    public interface ParentLink<T>
    {
        bool SetParentLink(T parent);

        bool UnsetParentLink(T parent);
    }
}
