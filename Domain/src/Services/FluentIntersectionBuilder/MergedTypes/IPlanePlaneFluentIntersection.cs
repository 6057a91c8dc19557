using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Intersection line of two planes.
    /// </summary>
    public interface IPlanePlaneFluentIntersection : IGetLineIntersection<Line3D>, IParallel, IEqual, IToleranceBuilder<IPlanePlaneFluentIntersection>
    {
    }
}
