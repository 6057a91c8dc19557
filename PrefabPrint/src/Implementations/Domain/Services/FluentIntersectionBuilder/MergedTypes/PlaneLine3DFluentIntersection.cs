/*
 * Answers intersection, parallel and on-plane queries between a plane and an infinite line by
 * delegating to the plane's routines, each with ToleranceValue, which starts at 0.000001.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class PlaneLine3DFluentIntersection : Tolerance<IPlaneLine3DFluentIntersection>, IPlaneLine3DFluentIntersection
  {
    private readonly Plane plane;
    private readonly Line3D line;

    public PlaneLine3DFluentIntersection(Plane plane, Line3D line)
    {
      this.plane = plane;
      this.line = line;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      return plane.GetIntersectionPoint(line, ToleranceValue);
    }

    public bool IsParallel()
    {
      // Passes only the line's direction, so this check ignores where the line lies.
      return plane.IsDirectionPerpendicularToPlane(line.Direction, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return plane.IsIntersectingPlane(line, ToleranceValue);
    }

    public bool IsOnPlane()
    {
      // Checks whether the whole line lies in the plane within the tolerance.
      return plane.IsOnPlane(line, ToleranceValue);
    }
  }
}
