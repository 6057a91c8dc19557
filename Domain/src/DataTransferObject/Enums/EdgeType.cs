namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// Edge type
    /// </summary>
    public enum EdgeType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Straight line
        /// </summary>
        Line,

        /// <summary>
        /// Circular arc
        /// </summary>
        Arc,

        /// <summary>
        /// Spline
        /// </summary>
        Spline,

        /// <summary>
        /// Poly-line
        /// </summary>
        Polyline,

        /// <summary>
        /// A circle in 2D
        /// </summary>
        Circle,
    }
}
