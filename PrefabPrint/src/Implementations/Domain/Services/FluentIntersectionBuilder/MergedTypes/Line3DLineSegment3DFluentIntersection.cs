/*
 * Answers intersection and parallel queries between an infinite line and a finite segment by
 * delegating to the segment's geometry routines, each with ToleranceValue, which starts at
 * 0.000001.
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
  public class Line3DLineSegment3DFluentIntersection : Tolerance<ILine3DLineSegment3DFluentIntersection>, ILine3DLineSegment3DFluentIntersection
  {
    private readonly Line3D line;
    private readonly LineSegment3D lineSegment;

    public Line3DLineSegment3DFluentIntersection(Line3D line, LineSegment3D lineSegment)
    {
      this.line = line;
      this.lineSegment = lineSegment;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      // The segment is the receiver, so its end points limit where a point can be found along the
      // line.
      return lineSegment.GetIntersection(line, ToleranceValue);
    }

    public bool IsParallel()
    {
      // Converts the segment to its supporting line first, so the parallel test ignores the
      // segment's end points.
      return lineSegment.GetLine().IsParallel(line, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return lineSegment.IsIntersecting(line, ToleranceValue);
    }
  }
}
