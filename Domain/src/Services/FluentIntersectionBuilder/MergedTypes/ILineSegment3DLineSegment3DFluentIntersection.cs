using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Intersection of two line segments, or of two bars.
    /// </summary>
    public interface ILineSegment3DLineSegment3DFluentIntersection : IGetIntersectionPoint<Point3D>, IParallel, IEqual, IToleranceBuilder<ILineSegment3DLineSegment3DFluentIntersection>
    {
    }
}
