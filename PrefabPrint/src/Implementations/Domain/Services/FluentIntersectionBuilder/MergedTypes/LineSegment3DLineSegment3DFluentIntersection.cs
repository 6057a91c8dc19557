/*
 * Answers intersection, parallel and equality queries between two finite segments by delegating to
 * the first segment's routines with the second as argument. Every query passes ToleranceValue,
 * which starts at 0.000001, and reads it at call time, so a changed tolerance applies to all later
 * queries.
 */
using System;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class LineSegment3DLineSegment3DFluentIntersection : Tolerance<ILineSegment3DLineSegment3DFluentIntersection>, ILineSegment3DLineSegment3DFluentIntersection
  {
    private readonly LineSegment3D firstLineSegment;
    private readonly LineSegment3D secondLineSegment;

    public LineSegment3DLineSegment3DFluentIntersection(LineSegment3D firstLineSegment, LineSegment3D secondLineSegment)
    {
      this.firstLineSegment = firstLineSegment;
      this.secondLineSegment = secondLineSegment;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      return firstLineSegment.GetIntersection(secondLineSegment, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      // The test is made on the segments themselves, so supporting lines that cross beyond either
      // segment's end points do not count.
      return firstLineSegment.IsIntersecting(secondLineSegment, ToleranceValue);
    }

    public bool IsParallel()
    {
      // Passes both segments as they are, with no conversion to lines.
      return firstLineSegment.IsParallel(secondLineSegment, ToleranceValue);
    }

    public bool IsEqual()
    {
      // Geometric equality within ToleranceValue, using the Equals overload that takes a
      // tolerance.
      return firstLineSegment.Equals(secondLineSegment, ToleranceValue);
    }
  }
}
