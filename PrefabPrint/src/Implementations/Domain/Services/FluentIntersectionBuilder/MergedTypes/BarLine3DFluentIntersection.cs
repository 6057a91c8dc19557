/*
 * Answers intersection and parallel queries between an infinite line and a bar. The intersection
 * point and the intersection test are delegated to the bar definition's own routines. The parallel
 * test instead builds the bar's location segment and compares the line with it. Every query uses
 * ToleranceValue, which starts at 0.000001.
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
  public class BarLine3DFluentIntersection : Tolerance<ILine3DLineSegment3DFluentIntersection>, ILine3DLineSegment3DFluentIntersection
  {
    private readonly Line3D line;
    private readonly IElementDefinition<IBarLocationMark> bar;

    public BarLine3DFluentIntersection(Line3D line, IElementDefinition<IBarLocationMark> bar)
    {
      this.line = line;
      this.bar = bar;
      SetBuilder(this);
      // 10^-6 = 0.000001, read again by each query when it runs.
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      return bar.GetIntersectingPoint(line, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return bar.IsIntersectingElement(line, ToleranceValue);
    }

    public bool IsParallel()
    {
      // The segment runs from the placement to the 3D position of the edge's 2D end point, and it
      // is rebuilt on every call rather than cached.
      LineSegment3D barLocationLine = LineSegment3D.NewLineSegment().Point1(bar.Element.Placement).Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
      return line.IsParallel(barLocationLine, ToleranceValue);
    }
  }
}
