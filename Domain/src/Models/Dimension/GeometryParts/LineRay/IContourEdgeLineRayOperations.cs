/*
 * Adds three parameterless yes/no queries to the line-ray operations, plus a tolerance builder
 * whose type parameter is this same interface.
 */
using Common.Geometry;
using Common.Interfaces.Math;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    public interface IContourEdgeLineRayOperations : IGeometryLineRayOperations, IToleranceBuilder<IContourEdgeLineRayOperations>
    {
        bool IsInside();
        bool OnlyInsideWhenNotOnEdge();
        bool OnlyInsideWhenNotOnEdgeConnection();
    }
}
