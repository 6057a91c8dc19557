/*
 * Answers intersection, parallel and equality queries between two infinite lines by delegating to
 * the Line3D routines, each with ToleranceValue, which starts at 0.000001.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class Line3DLine3DFluentIntersection : Tolerance<ILine3DLine3DFluentIntersection>, ILine3DLine3DFluentIntersection
  {
    private readonly Line3D firstLine;
    private readonly Line3D secondLine;

    public Line3DLine3DFluentIntersection(Line3D firstLine, Line3D secondLine)
    {
      this.firstLine = firstLine;
      this.secondLine = secondLine;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      return firstLine.GetIntersection(secondLine, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      // The lines count as intersecting exactly when GetIntersection returns a point rather than
      // null, so the test and the point come from the same routine.
      return firstLine.GetIntersection(secondLine, ToleranceValue) != null;
    }

    public bool IsParallel()
    {
      return firstLine.IsParallel(secondLine, ToleranceValue);
    }

    public bool IsEqual()
    {
      // Uses the Equals overload that takes a tolerance, so lines equal within 0.000001 count as
      // equal.
      return firstLine.Equals(secondLine, ToleranceValue);
    }
  }
}
