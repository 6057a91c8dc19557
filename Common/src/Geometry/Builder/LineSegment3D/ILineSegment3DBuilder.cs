using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.LineSegment3D
{
    /// <summary>
    /// All the steps of the fluent builder of a 3D line segment, implemented by one builder class.
    /// </summary>
    public interface ILineSegment3DBuilder : IPoint13DBuilder, IPoint23DBuilder
    {
    }
}
