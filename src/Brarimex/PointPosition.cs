public partial class PointPosition {
    /// <summary>
    /// Private coordinate storage; DesignRootState shares one instance among its states.
    /// </summary>
    private int x;
    private int y;
}
