/*
 * Answers intersection, parallel and equality questions for two bars by turning each bar into a 3D
 * line segment and delegating to the segment geometry routines. Both segments are built once in
 * the constructor and reused by every geometric query. IsEqual ignores the segments and compares
 * the bar definitions themselves. Each geometric query passes ToleranceValue, which starts at
 * 0.000001.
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
  public class BarBarFluentIntersection : Tolerance<ILineSegment3DLineSegment3DFluentIntersection>, ILineSegment3DLineSegment3DFluentIntersection
  {
    private readonly IElementDefinition<IBarLocationMark> firstBar;
    private readonly IElementDefinition<IBarLocationMark> secondBar;
    private readonly LineSegment3D firstBarLineSegment;
    private readonly LineSegment3D secondBarLineSegment;

    public BarBarFluentIntersection(IElementDefinition<IBarLocationMark> firstBar, IElementDefinition<IBarLocationMark> secondBar)
    {
      this.firstBar = firstBar;
      this.secondBar = secondBar;
      firstBarLineSegment = GetBarLineSegment3D(firstBar);
      secondBarLineSegment = GetBarLineSegment3D(secondBar);
      SetBuilder(this);
      // 10^-6 = 0.000001; the queries read ToleranceValue on each call, so a later change to it
      // applies to every query made afterwards.
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      return firstBarLineSegment.GetIntersection(secondBarLineSegment, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return firstBarLineSegment.IsIntersecting(secondBarLineSegment, ToleranceValue);
    }

    public bool IsParallel()
    {
      return firstBarLineSegment.IsParallel(secondBarLineSegment, ToleranceValue);
    }

    /// <summary>
    /// Uses the definitions' own Equals with no tolerance, so the result does not depend on the
    /// computed segments.
    /// </summary>
    public bool IsEqual()
    {
      return firstBar.Equals(secondBar);
    }

    /// <summary>
    /// The segment runs from the element's placement to the 3D location that Get3DLocation gives
    /// for the 2D end point of the mark's edge.
    /// </summary>
    private static LineSegment3D GetBarLineSegment3D(IElementDefinition<IBarLocationMark> bar)
    {
      return LineSegment3D.NewLineSegment().Point1(bar.Element.Placement).Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
    }
  }
}
