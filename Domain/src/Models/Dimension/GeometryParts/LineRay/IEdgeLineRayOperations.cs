using Common.Interfaces.Math;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    /// <summary>
    /// Ray tests from a point against a set of edges, once the direction and tolerance are set.
    /// </summary>
    public interface IEdgeLineRayOperations : IGeometryLineRayOperations, IToleranceBuilder<IEdgeLineRayOperations>
    {
    }
}
