using System.Runtime.Serialization;

namespace PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums
{
    /// <summary>
    /// Defines the convergence of a test between a point and a figure.
    /// </summary>
    [DataContract(Name = "PointConvergeResult")]
    public enum PointConvergeResult
    {
        /// <summary>
        /// The point is inside the figure.
        /// </summary>
        [EnumMember] Inside,
        /// <summary>
        /// The point is outside the figure.
        /// </summary>
        [EnumMember] Outside,
        /// <summary>
        /// The point is on the border of the figure.
        /// </summary>
        [EnumMember] OnBorder
    }
}
