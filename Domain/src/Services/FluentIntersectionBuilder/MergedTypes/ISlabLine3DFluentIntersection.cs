using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Intersection of a slab with an infinite line.
    /// </summary>
    public interface ISlabLine3DFluentIntersection : IGetIntersectionPoint<Point3D>, IToleranceBuilder<ISlabLine3DFluentIntersection>
    {
    }
}
