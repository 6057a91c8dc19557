/*
 * Answers intersection queries between a slab and an infinite line by delegating to the slab
 * definition's own routines, each with ToleranceValue, which starts at 0.000001.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace PrefabPrint.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
  public class SlabLine3DFluentIntersection : Tolerance<ISlabLine3DFluentIntersection>, ISlabLine3DFluentIntersection
  {
    private readonly IElementDefinition<ISlabMark> slab;
    private readonly Line3D line;

    public SlabLine3DFluentIntersection(IElementDefinition<ISlabMark> slab, Line3D line)
    {
      this.slab = slab;
      this.line = line;
      SetBuilder(this);
      ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
      // The slab definition computes the point from its element geometry.
      return slab.GetIntersectingPoint(line, ToleranceValue);
    }

    public bool IsIntersecting()
    {
      return slab.IsIntersectingElement(line, ToleranceValue);
    }
  }
}
