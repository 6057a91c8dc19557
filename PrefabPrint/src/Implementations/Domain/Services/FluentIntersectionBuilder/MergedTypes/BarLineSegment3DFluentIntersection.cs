/*
 * Answers intersection and parallel queries between a finite line segment and a bar. The
 * intersection point and the intersection test go to the bar definition's own routines. The
 * parallel test builds the bar's location segment on each call and compares it with the given
 * segment. Every query uses ToleranceValue, which starts at 0.000001.
 */
using System;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class BarLineSegment3DFluentIntersection : Tolerance<ILine3DLineSegment3DFluentIntersection>, ILine3DLineSegment3DFluentIntersection
  {
    private readonly LineSegment3D lineSegment;
    private readonly IElementDefinition<IBarLocationMark> bar;

    public BarLineSegment3DFluentIntersection(LineSegment3D lineSegment, IElementDefinition<IBarLocationMark> bar)
    {
      this.lineSegment = lineSegment;
      this.bar = bar;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      // The bar definition computes the point itself, so its element geometry, not only its
      // location segment, decides the result.
      return bar.GetIntersectingPoint(lineSegment, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return bar.IsIntersectingElement(lineSegment, ToleranceValue);
    }

    public bool IsParallel()
    {
      // The segment goes from the placement to the 3D location of the mark edge's 2D end point,
      // and it is rebuilt here on every call.
      LineSegment3D barLocationLine = LineSegment3D.NewLineSegment().Point1(bar.Element.Placement).Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
      return lineSegment.IsParallel(barLocationLine, ToleranceValue);
    }
  }
}
