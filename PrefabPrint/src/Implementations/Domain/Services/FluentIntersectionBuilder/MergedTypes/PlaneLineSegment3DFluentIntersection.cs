/*
 * Answers intersection, parallel and on-plane queries between a plane and a finite segment. Each
 * query hands the whole segment, including its end points, to the plane's routines with
 * ToleranceValue, which starts at 0.000001.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class PlaneLineSegment3DFluentIntersection : Tolerance<IPlaneLineSegment3DFluentIntersection>, IPlaneLineSegment3DFluentIntersection
  {
    private readonly Plane plane;
    private readonly LineSegment3D lineSegment3D;

    public PlaneLineSegment3DFluentIntersection(Plane plane, LineSegment3D lineSegment3D)
    {
      this.plane = plane;
      this.lineSegment3D = lineSegment3D;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      return plane.GetIntersectionPoint(lineSegment3D, ToleranceValue);
    }

    public bool IsParallel()
    {
      // The whole segment is passed rather than a direction, unlike the infinite-line variant.
      return plane.IsDirectionPerpendicularToPlane(lineSegment3D, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return plane.IsIntersectingPlane(lineSegment3D, ToleranceValue);
    }

    public bool IsOnPlane()
    {
      // Checks whether the segment lies in the plane within the tolerance.
      return plane.IsOnPlane(lineSegment3D, ToleranceValue);
    }
  }
}
