/*
 * Answers intersection, parallel and equality queries between two planes by delegating to the
 * first plane's routines, each with ToleranceValue, which starts at 0.000001.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class PlanePlaneFluentIntersection : Tolerance<IPlanePlaneFluentIntersection>, IPlanePlaneFluentIntersection
  {
    private readonly Plane firstPlane;
    private readonly Plane secondPlane;

    public PlanePlaneFluentIntersection(Plane firstPlane, Plane secondPlane)
    {
      this.firstPlane = firstPlane;
      this.secondPlane = secondPlane;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }
    /// <summary>
    /// Returns a line rather than a point, since two planes meet along a line. What comes back for
    /// parallel planes is decided by GetLineIntersectingPlanes.
    /// </summary>
    public Line3D GetIntersection()
    {
      return firstPlane.GetLineIntersectingPlanes(secondPlane, ToleranceValue);
    }

    public bool IsParallel()
    {
      return firstPlane.IsPlaneParallel(secondPlane, ToleranceValue);
    }

    public bool IsEqual()
    {
      // Uses the Equals overload that takes a tolerance, so planes equal within 0.000001 count as
      // equal.
      return firstPlane.Equals(secondPlane, ToleranceValue);
    }
  }
}
