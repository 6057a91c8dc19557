using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Intersection of an infinite line, or a bar, with a line segment.
    /// </summary>
    public interface ILine3DLineSegment3DFluentIntersection : IGetIntersectionPoint<Point3D>, IParallel, IToleranceBuilder<ILine3DLineSegment3DFluentIntersection>
    {
    }
}
