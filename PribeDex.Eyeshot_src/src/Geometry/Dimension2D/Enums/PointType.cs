using System.Runtime.Serialization;

namespace PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums
{
/// <summary>
/// Type of point, depending on the shape type of the edge which entity is
/// end point.
/// </summary>
[DataContract(Name = "PointType")]
    public enum PointType
    {
        /// <summary>
        /// The edge is a line, and the point is merely a point.
        /// This means that the state of the point is not defined at all,
        /// and that the edge is not an arc neither a circle.
        /// </summary>
        [EnumMember] Point,

        /// <summary>
        /// The edge is an arc. The point describes the end of the arc.
        /// The Bulge parameter of the point defines the curving of the arc.
        /// Static parameters such as the normal, location, start angle and end angle
        /// can be calculated from the entity.
        /// </summary>
        [EnumMember] Arc,

        /// <summary>
        /// The edge is a circle. The point should thus have coinciding coordinates
        /// with the point preceding to, but with a different orientation.
        /// This means that the line segment from one point to the other will have
        /// zero length, but with 360 degree different orientation.
        /// </summary>
        [EnumMember] Circle
    }
}
