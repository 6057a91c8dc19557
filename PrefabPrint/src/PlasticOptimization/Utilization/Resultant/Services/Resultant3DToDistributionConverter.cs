/*
 * Converts an edge's 3D resultant into a force distribution along a segment that begins at start
 * and runs for length. The Y and Z lists come from the resultant's force components for the given
 * edge limit. X, the shear, is built here as a constant line load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Utilization.Resultant.Services
{
  public class Resultant3DToDistributionConverter
  {
    private readonly Resultant3D resultant;

    private readonly double length;
    private readonly double start;
    private readonly double tolerance = Math.Pow(10, -6);

    public Resultant3DToDistributionConverter(Resultant3D resultant, double length, double start)
    {
      this.resultant = resultant;
      this.length    = length;
      this.start     = start;
    }

    public ForceDistribution GetForceDistribution(IEdgeForce3D edgeLimit)
    {
      List<ILineDistribution> forceYDistribution = this.resultant.ForceY.GetForceDistribution(edgeLimit);
      List<ILineDistribution> forceZDistribution = this.resultant.ForceZ.GetForceDistribution(edgeLimit);

      bool isTension = edgeLimit.IsDetachedTensionY() || edgeLimit.IsDetachedTensionZ();

      // The Z list is used when the edge is detached in Z tension, and the Y list otherwise.
      List<ILineDistribution> forceDetachedSupportDistribution = edgeLimit.IsDetachedTensionZ() ? forceZDistribution : forceYDistribution;
      return new ForceDistribution
             {
               X = this.GetShearDistribution(isTension, forceDetachedSupportDistribution),
               Y = forceYDistribution,
               Z = forceZDistribution
             };
    }

    private List<ILineDistribution> GetShearDistribution(bool isDetachedTension, IReadOnlyCollection<ILineDistribution> lineDistributionY)
    {
      double shear = this.resultant.GetForceX();
      if (lineDistributionY.Count == 0)
      {
        // Zero shear with no normal distribution gives an empty list.
        if (Math.Abs(shear)< tolerance) return new List<ILineDistribution>();
        // The shear is spread evenly over the whole segment, e.g. shear 10 over length 4 gives 2.5
        // from start to start + 4.
        double x = shear / this.length;
        return new List<ILineDistribution>{new LineDistribution(start,x,this.length+start,x)};
      }
      // && binds before ||, so the load is uniform when the edge is not detached, or when there is
      // a single piece and the Y force is not negative.
      if (!isDetachedTension || lineDistributionY.Count < 2 && 0<=this.resultant.ForceY.GetForce())
      {
        double x = shear / this.length;
        return new List<ILineDistribution>{new LineDistribution(start,x,this.length+start,x)};
      }

      // Otherwise all shear goes onto the first piece with negative y1, e.g. shear 6 over a piece
      // from 1 to 3 gives 3 there.
      ILineDistribution detachDistribution = lineDistributionY.First(x => x.y1 < 0);
      double           eValue              = shear / detachDistribution.GetLength();
      return new List<ILineDistribution>{new LineDistribution(detachDistribution.x1,eValue,detachDistribution.x2,eValue)};
    }
  }
}
