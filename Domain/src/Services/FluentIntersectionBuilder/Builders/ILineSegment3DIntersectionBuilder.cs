using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace Domain.Services.FluentIntersectionBuilder.Builders
{
    /// <summary>
    /// Second step of the chain when the first object is a line segment.
    /// </summary>
    public interface ILineSegment3DIntersectionBuilder :
        ISecondObject<Line3D, ILine3DLineSegment3DFluentIntersection>,
        ISecondObject<LineSegment3D, ILineSegment3DLineSegment3DFluentIntersection>,
        ISecondObject<global::Common.Geometry.Plane, IPlaneLineSegment3DFluentIntersection>,
        ISecondObject<IElementDefinition<IBarMark>, ILine3DLineSegment3DFluentIntersection>
    {
    }
}
