using Common.Geometry;

namespace Domain.Services.FluentIntersectionBuilder.Builders
{
    /// <summary>
    /// Start of the fluent intersection chain: the first object chooses the builder of the second.
    /// </summary>
    public interface IFluentIntersection :
        IFirstObject<Line3D, ILine3DIntersectionBuilder>,
        IFirstObject<LineSegment3D, ILineSegment3DIntersectionBuilder>,
        IFirstObject<global::Common.Geometry.Plane, IPlaneIntersectionBuilder>
    {
    }
}
