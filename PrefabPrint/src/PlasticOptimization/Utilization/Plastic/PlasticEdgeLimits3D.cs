/*
 * Holds two sets of plastic limits for one edge: one for ultimate load combinations and one for
 * every other kind. Both are built from the same inputs but use different material limits. The
 * constructor also tells the edge resultant's Y force which normal force types it may take, judged
 * from the ultimate set. Callers pick a set per load combination, can zero the Y or Z direction in
 * both sets together, and can ask for shear limits, some capped by what connected supports or
 * edges can carry.
 */
using System;
using System.Linq;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Utilization.MaterialLimit;
using PrefabPrint.PlasticOptimization.Utilization.Resultant;
using PrefabPrint.PlasticOptimization.Utilization.Resultant.Services;

namespace PrefabPrint.PlasticOptimization.Utilization.Plastic
{
  public class PlasticEdgeLimits3D
  {
    private readonly PlasticEdge     edge;
    private readonly PlasticEdgeLimit3D ultimate;
    private readonly PlasticEdgeLimit3D other;

    private readonly bool isDetachedTensionY;
    private readonly double frictionCoefficient;

    private readonly double tolerance = Math.Pow(10, -6);

    public PlasticEdgeLimits3D(PlasticEdge edge, PlasticMaterial2D materialLimits,
      Resultant3D resultant, IPlasticLimits plasticLimits, IStiffnesses stiffness, 
      bool isDetachedTensionY, double frictionCoefficient)
    {
      this.ultimate = new PlasticEdgeLimit3D(edge.IsFakeEdge, materialLimits.GetUltimate(), plasticLimits, stiffness, isDetachedTensionY, frictionCoefficient);
      this.other = new PlasticEdgeLimit3D(edge.IsFakeEdge, materialLimits.GetOther(), plasticLimits, stiffness, isDetachedTensionY, frictionCoefficient);

      this.edge = edge;

      this.isDetachedTensionY = isDetachedTensionY;
      this.frictionCoefficient = frictionCoefficient;

      // Only the ultimate Y limits decide this; a limit of 1e-6 or less counts as not available,
      // so a zeroed direction allows neither tension nor compression.
      resultant.ForceY.SetNormalForceType(this.tolerance < this.ultimate.GetYTension(), this.tolerance < this.ultimate.GetYCompression());
    }

    public PlasticEdgeLimit3D GetPlasticLimitForLoadCombination(ILoadCombination loadCombination)
    {
      // A null load combination falls back to the ultimate set.
      return loadCombination == null || loadCombination.LoadCombinationType == DataStructureDimension.Enums.LoadCombinationType.Ultimate
        ? this.GetUltimate()
        : this.GetOther();
    }

    public void SetYDirectionTo0()
    {
      this.ultimate.SetYTension(0);
      this.other.SetYTension(0);

      this.ultimate.SetYCompression(0);
      this.other.SetYCompression(0);

      // Shear is cleared too, but only for edges detached in Y tension; otherwise both sets keep
      // their shear limits.
      if(!this.isDetachedTensionY) return;

      this.ultimate.SetShear(0);
      this.other.SetShear(0);


    }

    public void SetZDirectionTo0()
    {
      this.ultimate.SetZTension(0);
      this.other.SetZTension(0);

      this.ultimate.SetZCompression(0);
      this.other.SetZCompression(0);
    }

    public bool IsDetachedTensionY() { return this.isDetachedTensionY; }

    public double GetFrictionCoefficient() { return this.frictionCoefficient; }

    /// <summary>
    /// Math.Min passes a positive reaction as 0 and a negative one unchanged, e.g. 5 becomes 0 and
    /// -3 stays -3.
    /// </summary>
    public double GetShearLimit(ILoadCombination loadCombination, double normalForceReaction) { return this.GetPlasticLimitForLoadCombination(loadCombination).GetShear(Math.Min(normalForceReaction,0)); }

    public double GetDetachSupportEdgeShearLimit(ILoadCombination loadCombination)
    {
      double supportsShearLimit = this.edge.ConnectedSupports.Sum(edgeConnectedSupport => edgeConnectedSupport.GetPlasticEdgeLimit().GetShear());
      // Takes the lower of this edge's own shear limit, evaluated at its current Y force, and the
      // summed shear limits of its connected supports. With no supports the sum is 0, so the
      // result is at most 0.
      return Math.Min(this.GetShearLimit(loadCombination, this.edge.Resultant.ForceY.GetForce()), supportsShearLimit);
    }

    public double GetDetachConnectedEdgeShearLimit(ILoadCombination loadCombination)
    {
      // Same capping as above, but summed over the plastic edges this edge is connected to.
      double plasticShearLimit = this.edge.ConnectedTo.Sum(plasticEdge => plasticEdge.GetPlasticEdgeLimit().GetShear());

      return Math.Min(this.GetShearLimit(loadCombination, this.edge.Resultant.ForceY.GetForce()), plasticShearLimit);
    }

    public PlasticEdgeLimit3D GetUltimate() { return this.ultimate; }
    public PlasticEdgeLimit3D GetOther() { return this.other; }
  }
}
