using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Intersection of a plane with a line segment or a bar.
    /// </summary>
    public interface IPlaneLineSegment3DFluentIntersection : IGetIntersectionPoint<Point3D>, IParallel, IIsOnPlane, IToleranceBuilder<IPlaneLineSegment3DFluentIntersection>
    {
    }
}
