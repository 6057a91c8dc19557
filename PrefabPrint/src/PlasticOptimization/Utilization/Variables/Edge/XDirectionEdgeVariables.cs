/*
 * Holds a segment's X-direction value as a positive and a negative non-negative solver variable,
 * created together or not at all. They enter constraint rows with opposite signs and are read back
 * as their difference.
 */
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Edge
{
    public class XDirectionEdgeVariables : IEdgeDirectionVariables
    {
        private readonly Variable sumPositive;
        private readonly Variable sumNegative;
        private readonly bool isNull;

        /// <summary>
        /// Both parts exist only when |plasticLimit| exceeds 0.1; their names are fresh GUIDs.
        /// </summary>
        public XDirectionEdgeVariables(Solver solver, string id, double plasticLimit, int finiteEdgeId)
        {
            if (0.1 < Math.Abs(plasticLimit)) 
            {
                sumNegative = solver.MakeNumVar(0, double.PositiveInfinity, Guid.NewGuid().ToString());
                sumPositive = solver.MakeNumVar(0, double.PositiveInfinity, Guid.NewGuid().ToString());
            }
        }

        public Variable GetSumPositive()
            => sumPositive;

        public Variable GetSumNegative()
            => sumNegative;

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // Coefficients under 1e-4 in magnitude are skipped; checking sumPositive alone covers
            // both parts, since they are created together.
            if (Math.Abs(coefficient) < Math.Pow(10, -4)) return this;
            if (sumPositive != null)
            {
                constraint.SetCoefficient(sumPositive, coefficient);
                constraint.SetCoefficient(sumNegative, -coefficient);
            }
            return this;
        }

        public double GetResultant()
        { 
            // Signed value: positive part minus negative part.
            return sumPositive.SolutionValue()  - sumNegative.SolutionValue();
        }

        public bool Error()
        {
            // True only when both parts exceed 1 in the solution.
            if (1 < sumNegative?.SolutionValue() && 1 < sumPositive?.SolutionValue())
            {
                return true;
            }

            return false;
        }
    }
}
