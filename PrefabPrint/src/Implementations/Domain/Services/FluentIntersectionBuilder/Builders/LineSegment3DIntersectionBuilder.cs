/*
 * Holds one line segment and pairs it with a second object, picking the intersection query class
 * from the second object's static type through the SetSecondObject overloads. Each overload only
 * constructs the matching query object, and no geometry is computed until a query method is called
 * on the result.
 */
using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder;
using Domain.Services.FluentIntersectionBuilder.Builders;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;
using PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.Builders
{
  public class LineSegment3DIntersectionBuilder : ILineSegment3DIntersectionBuilder
  {
    private readonly LineSegment3D lineSegment;

    public LineSegment3DIntersectionBuilder(LineSegment3D lineSegment)
    {
      this.lineSegment = lineSegment;
    }

    public ILine3DLineSegment3DFluentIntersection SetSecondObject(Line3D @object)
    {
      // The line is passed first here because this constructor takes the Line3D before the
      // segment.
      return new Line3DLineSegment3DFluentIntersection(@object, lineSegment);
    }

    public ILineSegment3DLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
    {
      return new LineSegment3DLineSegment3DFluentIntersection(lineSegment, @object);
    }

    public IPlaneLineSegment3DFluentIntersection SetSecondObject(Plane @object)
    {
      return new PlaneLineSegment3DFluentIntersection(@object, lineSegment);
    }

    public ILine3DLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarMark> @object)
    {
      // The bar overload returns the segment-versus-line interface, so callers query the bar
      // through the same methods as a line.
      return new BarLineSegment3DFluentIntersection(lineSegment, @object);
    }

  }
}
