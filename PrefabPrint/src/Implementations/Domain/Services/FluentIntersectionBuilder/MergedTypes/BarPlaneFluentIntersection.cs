/*
 * Answers intersection, parallel and on-plane queries between a plane and a bar. Three of the
 * queries rebuild the bar's location segment and hand it to the plane's routines. IsOnPlane asks
 * the bar definition directly. Every query passes ToleranceValue, which starts at 0.000001.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class BarPlaneFluentIntersection : Tolerance<IPlaneLineSegment3DFluentIntersection>, IPlaneLineSegment3DFluentIntersection
  {
    private readonly Plane plane;
    private readonly IElementDefinition<IBarLocationMark> bar;

    public BarPlaneFluentIntersection(Plane plane, IElementDefinition<IBarLocationMark> bar)
    {
      this.plane = plane;
      this.bar = bar;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      return plane.GetIntersectionPoint(GetBarLineSegment3D(), ToleranceValue);
    }

    public bool IsParallel()
    {
      // Delegates to the plane's IsDirectionPerpendicularToPlane check with the bar's segment.
      return plane.IsDirectionPerpendicularToPlane(GetBarLineSegment3D(), ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return plane.IsIntersectingPlane(GetBarLineSegment3D(), ToleranceValue);
    }

    public bool IsOnPlane()
    {
      // Unlike the other queries, this asks the bar definition rather than its computed segment.
      return bar.IsOnPlane(plane, ToleranceValue);
    }
    
    /// <summary>
    /// Built anew on each call, so every query sees the bar's current placement and mark edge.
    /// </summary>
    private LineSegment3D GetBarLineSegment3D()
    {
      return LineSegment3D.NewLineSegment().Point1(bar.Element.Placement).Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
    }
  }
}
