namespace Common.Geometry
{
    /// <summary>
    /// YES takes the coarser precision used for points (4 decimals) instead of the default 6.
    /// </summary>
    public enum UsePointOnLinePrecision
    {
        NO,
        YES
    }
}
