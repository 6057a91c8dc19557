/*
 * Gathers forces into three groups and finds the largest absolute value in each group, which stays
 * cached until it is recalculated.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Force
{
  internal class ForceCollectors
  {
    public ForceCollector PointForceValues { get; } = new ForceCollector();
    public ForceCollector PointMomentValues { get; } = new ForceCollector();
    public ForceCollector LineLoadValues { get; } = new ForceCollector();

    /// <summary>
    /// Refreshes the cached maximum of all three groups, so it must run after the last force has
    /// been added.
    /// </summary>
    public void CalculateAbsoluteForceValues()
    {
      PointForceValues.CalculateAbsoluteForceValue();
      PointMomentValues.CalculateAbsoluteForceValue();
      LineLoadValues.CalculateAbsoluteForceValue();
    }
  }

  public class ForceCollector: IAbsoluteForce
  {
    public void CalculateAbsoluteForceValue()
    {
      // The appended 0 stops Max from throwing on an empty list and keeps the result at 0 or
      // above; forces of 3 and 7 give 7.
      absoluteValue = forces.Select(x => x.AbsoluteForce()).Concat(new double[] {0}).Max();
    }

    public double AbsoluteForce()
    {
      // Returns the value from the last CalculateAbsoluteForceValue call, or 0 if that call never
      // ran.
      return absoluteValue;
    }

    public void Add(IAbsoluteForce force)
    {
      forces.Add(force);
    }

    private readonly IList<IAbsoluteForce> forces = new List<IAbsoluteForce>();
    private double absoluteValue;
  }
}
