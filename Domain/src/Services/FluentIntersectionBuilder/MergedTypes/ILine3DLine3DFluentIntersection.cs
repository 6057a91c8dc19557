using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Intersection of two infinite lines.
    /// </summary>
    public interface ILine3DLine3DFluentIntersection : IGetIntersectionPoint<Point3D>, IParallel, IEqual, IToleranceBuilder<ILine3DLine3DFluentIntersection>
    {
    }
}
