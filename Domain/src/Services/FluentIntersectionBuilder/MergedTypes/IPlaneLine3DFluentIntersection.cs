using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Intersection of a plane with an infinite line.
    /// </summary>
    public interface IPlaneLine3DFluentIntersection : IGetIntersectionPoint<Point3D>, IParallel, IIsOnPlane, IToleranceBuilder<IPlaneLine3DFluentIntersection>
    {
    }
}
