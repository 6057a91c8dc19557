/*
 * Represents one force or moment component as a pair of non-negative variables, positive and
 * negative. Each is bounded by its own limit through PlasticVariableLimit. The resultant is
 * positive minus negative. An optional per-bar slack in 0..1 with objective weight 1 is added to
 * the caller's slack list and enters both limit constraints. The equilibrium helpers project a
 * direction onto the local axes and add the terms to the matching constraints.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Stiffness;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Edge;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Truss
{
    public class PlasticBarVariables : IEdgeDirectionVariables
    {
        private readonly PlasticVariableLimit negative;
        private readonly PlasticVariableLimit positive;

        public PlasticBarVariables(IPlasticLimit plasticLimit, Solver solver, List<Variable> utilizationSlacks, int id,
            string forceType, bool addSlack)
        {
            // The caller's list is extended in place, so a later PlasticBarVariables built from
            // the same list also includes this slack. Earlier constraints are unaffected because
            // they read the list when built.
            var slacks = GetSlacks(solver, utilizationSlacks, addSlack, id);

            negative = new PlasticVariableLimit(solver, slacks, plasticLimit.Negative, $"{forceType}{id}n");
            positive = new PlasticVariableLimit(solver, slacks, plasticLimit.Positive, $"{forceType}{id}p");
        }

        private static List<Variable> GetSlacks(Solver solver, List<Variable> utilizationSlacks, bool addSlack, int id)
        {
            if (addSlack == false) return utilizationSlacks;
            var objective = solver.Objective();
            var slack = solver.MakeNumVar(0, 1, $"bar{id}Slack");
            objective.SetCoefficient(slack, 1);
            utilizationSlacks.Add(slack);
            return utilizationSlacks;
        }

        /// <summary>
        /// Either getter returns null when that side's limit was null or below 0.1.
        /// </summary>
        public Variable GetSumPositive()
        {
            return positive.GetVariable();
        }

        public Variable GetSumNegative()
        {
            return negative.GetVariable();
        }

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // The negative side gets the opposite sign, so the total term is coefficient *
            // (positive - negative), the same quantity GetResultant reports.
            negative.AddToConstraint(constraint, -coefficient);
            positive.AddToConstraint(constraint, coefficient);
            return this;
        }

        public double GetResultant()
        {
            return positive.GetValue() - negative.GetValue();
        }

        public bool Error()
        {
            // Flags both sides exceeding 1 at once; for example, positive 5 and negative 3 give a
            // resultant of 2 but still report an error.
            if (1 < negative.GetValue() && 1 < positive.GetValue())
            {
                return true;
            }

            return false;
        }

        public void AddForceToForceConstraint3D(EquilibriumConstraints equilibriumConstraints, Common.Geometry.Point3D forceDirection)
        {
            // A null direction adds no terms to any constraint.
            if (forceDirection == null) return;

            var dotProductX = forceDirection.DotProduct(equilibriumConstraints.GetLocalXDirection());
            var dotProductY = forceDirection.DotProduct(equilibriumConstraints.GetLocalYDirection());
            var dotProductZ = forceDirection.DotProduct(equilibriumConstraints.GetLocalZDirection());

            AddToConstraint(equilibriumConstraints.GetForceXConstraint(), dotProductX);
            AddToConstraint(equilibriumConstraints.GetForceYConstraint(), dotProductY);
            AddToConstraint(equilibriumConstraints.GetForceZConstraint(), dotProductZ);
        }

        public void AddForceToMomentConstraint(EquilibriumConstraints equilibriumConstraints, Common.Geometry.Point3D momentArm)
        {
            // Only the moment-Z constraint receives a term, with the arm's projection on the local
            // Z axis as its coefficient; the other moment constraints are left unchanged.
            var zDotProduct = momentArm.DotProduct(equilibriumConstraints.GetLocalZDirection());

            AddToConstraint(equilibriumConstraints.GetMomentZConstraint(), zDotProduct);
        }
    }
}
