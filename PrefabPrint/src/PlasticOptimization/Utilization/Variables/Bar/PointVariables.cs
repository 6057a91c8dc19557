/*
 * Builds the six force and moment components at one bar vertex from its plastic limits, each a
 * ForceVariable tied to the shared utilization slack. Limits arrive as nullable values, and
 * GetLimit turns a missing one into positive infinity before the ForceVariable sees it. The
 * getters expose each component, and AddToForceConstraint places the three force components in the
 * X, Y and Z force rows of an equilibrium constraint set.
 */
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Edge;
using Domain.Models.Dimension.Stiffness;
using Common.Geometry;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Bar
{
    public class PointVariables
    {
        private readonly IEdgeDirectionVariables forceX;
        private readonly IEdgeDirectionVariables forceY;
        private readonly IEdgeDirectionVariables forceZ;
        
        private readonly IEdgeDirectionVariables momentX;
        private readonly IEdgeDirectionVariables momentY;
        private readonly IEdgeDirectionVariables momentZ;
        /// <summary>
        /// The vertex id follows a direction prefix (X, Y, Z, Mx, My, Mz) in the variable names;
        /// each direction's negative limit is passed as compression and its positive limit as
        /// tension.
        /// </summary>
        public PointVariables(string vertexId, IPlasticLimits plasticLimit, Solver solver, Variable maximumUtilizationSlack)
        {
            forceX = new ForceVariable(solver, maximumUtilizationSlack, "X" + vertexId, 
                GetLimit(plasticLimit.MovingLocalX.Negative), GetLimit(plasticLimit.MovingLocalX.Positive));
            forceY = new ForceVariable(solver, maximumUtilizationSlack,   "Y" + vertexId, 
                GetLimit(plasticLimit.MovingLocalY.Negative),  GetLimit(plasticLimit.MovingLocalY.Positive));
            forceZ = new ForceVariable(solver, maximumUtilizationSlack,   "Z" + vertexId, 
                GetLimit(plasticLimit.MovingLocalZ.Negative),  GetLimit(plasticLimit.MovingLocalZ.Positive));
            
            momentX = new ForceVariable(solver, maximumUtilizationSlack,  "Mx" + vertexId, 
                GetLimit(plasticLimit.RotationLocalX.Negative),GetLimit(plasticLimit.RotationLocalX.Positive));
            momentY = new ForceVariable(solver, maximumUtilizationSlack,  "My" + vertexId, 
                GetLimit(plasticLimit.RotationLocalY.Negative), GetLimit(plasticLimit.RotationLocalY.Positive));
            momentZ = new ForceVariable(solver, maximumUtilizationSlack,  "Mz" + vertexId, 
                GetLimit(plasticLimit.RotationLocalZ.Negative), GetLimit(plasticLimit.RotationLocalZ.Positive));
        }
        
        public IEdgeDirectionVariables GetForceXDirectionVariables()
            => forceX;

        public IEdgeDirectionVariables GetForceYDirectionVariables()
            => forceY;
        
        public IEdgeDirectionVariables GetForceZDirectionVariables()
            => forceZ;

        public IEdgeDirectionVariables GetMomentXDirectionVariables()
            => momentX;

        public IEdgeDirectionVariables GetMomentYDirectionVariables()
            => momentY;

        public IEdgeDirectionVariables GetMomentZDirectionVariables()
            => momentZ;
        
        /// <summary>
        /// Places only the force components; the moment components are not touched here. Each
        /// coordinate of coefficients scales its own direction, and a coordinate below 1e-6 in
        /// magnitude adds nothing. Returns this for chaining.
        /// </summary>
        public PointVariables AddToForceConstraint(EquilibriumConstraints equilibriumConstraints, Point3D coefficients)
        {
            GetForceXDirectionVariables().AddToConstraint(equilibriumConstraints.GetForceXConstraint(), coefficients.X);
            GetForceYDirectionVariables().AddToConstraint(equilibriumConstraints.GetForceYConstraint(), coefficients.Y);
            GetForceZDirectionVariables().AddToConstraint(equilibriumConstraints.GetForceZConstraint(), coefficients.Z);
            return this;
        }

        /// <summary>
        /// A missing limit becomes infinity, which passes the tolerance check, so the variable is
        /// still created, but its row coefficient 1/∞ is 0 and no limit bounds it through that row.
        /// </summary>
        private static double GetLimit(double? value)
        {
            if (!value.HasValue) return double.PositiveInfinity;
            return value.Value;
        }
    }
}
