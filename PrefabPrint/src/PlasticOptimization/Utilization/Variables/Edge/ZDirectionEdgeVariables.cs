/*
 * Holds a segment's Z-direction value the same way: a negative part when |compression| exceeds 0.1
 * and a positive part when |tension| does, both non-negative. Rows receive the parts with opposite
 * signs, and results come back as positive minus negative.
 */
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Edge
{
    public class ZDirectionEdgeVariables : IEdgeDirectionVariables
    {
        private readonly Variable sumPositive;
        private readonly Variable sumNegative;
        

        public ZDirectionEdgeVariables(Solver solver, string id, double compression, double tension, int finiteEdgeId)
        {
            // Names use the "Zs" prefix, then the id, "d", the segment index and "n" or "p".
            if (0.1 < Math.Abs(compression))
                sumNegative = solver.MakeNumVar(0, double.PositiveInfinity, 
                    "Z" + "s" + id + "d" + finiteEdgeId + "n");
            if (0.1 < Math.Abs(tension))
                sumPositive = solver.MakeNumVar(0, double.PositiveInfinity, 
                    "Z" + "s" + id + "d" + finiteEdgeId + "p");
        }

        public Variable GetSumPositive()
            => sumPositive;

        public Variable GetSumNegative()
            => sumNegative;

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // Coefficients under 1e-4 are skipped; otherwise each existing part adds its signed
            // share to the row.
            if (Math.Abs(coefficient) < Math.Pow(10, -4)) return this;
            if (sumPositive != null)
                constraint.SetCoefficient(sumPositive, coefficient);
            if (sumNegative != null)
                constraint.SetCoefficient(sumNegative, -coefficient);
            return this;
        }

        public double GetResultant()
        {
            // One-sided directions return their only part, negated for the negative side.
            if (sumNegative == null) return sumPositive.SolutionValue();
            if (sumPositive == null) return -sumNegative.SolutionValue();
            return sumPositive.SolutionValue() - sumNegative.SolutionValue();
        }

        public bool Error()
        {
            // Flags a solution where both sides exceed 1 at once.
            if (1 < sumNegative?.SolutionValue() && 1 < sumPositive?.SolutionValue()) return true;
            return false;
        }
    }
}
