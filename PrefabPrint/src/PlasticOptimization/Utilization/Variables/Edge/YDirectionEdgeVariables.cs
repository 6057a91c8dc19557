/*
 * Holds a segment's Y-direction value as up to two non-negative solver variables: a negative part
 * created when the compression limit exceeds 0.1 in magnitude and a positive part when the tension
 * limit does. The pair enters constraint rows with opposite signs and is read back as their
 * difference.
 */
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Edge
{
    public class YDirectionEdgeVariables : IEdgeDirectionVariables
    {
        private readonly Variable sumPositive;
        private readonly Variable sumNegative;

        public YDirectionEdgeVariables(Solver solver, string id, double compression, double tension, int finiteEdgeId)
        {
            // Names join "Ys", the id, "d", the segment index and "n" or "p": id 7 on segment 2
            // gives Ys7d2n.
            if (0.1 < Math.Abs(compression)) 
                sumNegative = solver.MakeNumVar(0, double.PositiveInfinity, 
                    "Y" + "s" + id + "d" + finiteEdgeId + "n");
            if (0.1 < Math.Abs(tension)) 
                sumPositive = solver.MakeNumVar(0, double.PositiveInfinity, 
                    "Y" + "s" + id + "d" + finiteEdgeId + "p");
        }

        public Variable GetSumPositive()
            => sumPositive;

        public Variable GetSumNegative()
            => sumNegative;

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // Skips coefficients under 1e-4; each existing part gets the coefficient with its own
            // sign, so the row gains coefficient × (positive − negative).
            if (Math.Abs(coefficient) < Math.Pow(10, -4)) return this;
            if (sumPositive != null)
                constraint.SetCoefficient(sumPositive, coefficient);
            if (sumNegative != null)
                constraint.SetCoefficient(sumNegative, -coefficient);
            return this;
        }

        public double GetResultant()
        {
            // A missing part counts as zero, so a one-sided direction returns the other part with
            // its sign.
            if (sumNegative == null) return sumPositive.SolutionValue();
            if (sumPositive == null) return -sumNegative.SolutionValue();
            return sumPositive.SolutionValue() - sumNegative.SolutionValue();
        }

        public bool Error()
        {
            // True only when both parts exist and each exceeds 1.
            if (1 < sumNegative?.SolutionValue() && 1 < sumPositive?.SolutionValue())
            {
                return true;
            }
                
            return false;
        }
    }
}
