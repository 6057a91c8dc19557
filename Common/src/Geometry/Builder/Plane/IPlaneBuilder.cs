using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Plane
{
    /// <summary>
    /// All the steps of the fluent builder of a plane, implemented by one builder class.
    /// </summary>
    public interface IPlaneBuilder : IPointOnPlaneBuilder, IPlaneNormalVectorBuilder
    {
    }
}
