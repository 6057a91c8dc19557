using System;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Truss;

namespace PrefabPrint.PlasticOptimization.Connections
{
    /// <summary>
    /// Point connection in the LP model, adding its forces to equilibrium.
    /// </summary>
    public interface IPlasticPointConnection
    {
        /// <summary>
        /// Adds this connection's terms to the equilibrium constraints.
        /// </summary>
        void AddToForceConstraint(EquilibriumConstraints equilibriumConstraints);

        /// <summary>
        /// The point loads (given in input data) for this LoadCombination in the point in order to obtain the moment around the optimization point.
        /// </summary>
        Forces3D GetForces(Guid loadCombinationGuid);

        /// <summary>
        /// Declares which LP variables are included in a point.
        /// </summary>
        void SetVariables(PlasticPointVariableCollection trussVariables);

        /// <summary>
        /// The point where the connection sits.
        /// </summary>
        Point3D GetLocation();
    }
}
