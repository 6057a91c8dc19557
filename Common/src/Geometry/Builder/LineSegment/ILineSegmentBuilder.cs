using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.LineSegment
{
    /// <summary>
    /// All the steps of the fluent builder of a 2D line segment, implemented by one builder class.
    /// </summary>
    public interface ILineSegmentBuilder : IPoint1Builder, IPoint2Builder
    {
    }
}
