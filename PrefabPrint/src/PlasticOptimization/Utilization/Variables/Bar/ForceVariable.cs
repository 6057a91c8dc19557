/*
 * Holds one force or moment component at a bar end as two non-negative solver variables, a
 * positive part and a negative part, whose difference is the signed value. Each part is created
 * only when its limit exceeds the tolerance, and each created part gets its own row tying it to
 * the shared utilization slack. AddToConstraint places the pair in equilibrium rows, and after
 * solving GetResultant and Error read the solution back.
 */
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Edge;
using Common.Geometry;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Bar
{
    public class ForceVariable : IEdgeDirectionVariables
    {
        private readonly Variable sumPositive;
        private readonly Variable sumNegative;
        /// <summary>
        /// 1e-6; a limit or coefficient at or below this in magnitude counts as zero.
        /// </summary>
        private readonly double tolerance = Math.Pow(10, -6);
        
        public ForceVariable(Solver solver, Variable maximumUtilizationSlack, string variableName, double compression, double tension)
        {
            if (tolerance < Math.Abs(compression))
            {
                sumNegative = solver.MakeNumVar(0, double.PositiveInfinity, 
                    variableName + "n");
                // Row reads 0 ≤ sumNegative/compression + slack ≤ 100, so a larger slack leaves
                // less room: with compression 50 and slack 40, sumNegative can reach at most 50 ×
                // 60 = 3000.
                var constraint = solver.MakeConstraint(0, 100);
                constraint.SetCoefficient(sumNegative, 1/compression);
                constraint.SetCoefficient(maximumUtilizationSlack, 1);
            }
            
            if (tolerance < Math.Abs(tension))
            {
                sumPositive = solver.MakeNumVar(0, double.PositiveInfinity, variableName + "p");
                // Same row form for the positive part, scaled by the tension limit.
                var constraint = solver.MakeConstraint(0, 100);
                constraint.SetCoefficient(sumPositive, 1/tension);
                constraint.SetCoefficient(maximumUtilizationSlack, 1);
            }
        }
        
        public Variable GetSumPositive()
            => sumPositive;

        public Variable GetSumNegative()
            => sumNegative;

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // Tiny coefficients add nothing to the row; returning this lets calls chain.
            if (Math.Abs(coefficient) < tolerance) return this;
            // The positive part enters with the coefficient and the negative part with its
            // opposite, so the pair adds coefficient × (positive − negative).
            if (sumPositive != null)
                constraint.SetCoefficient(sumPositive, coefficient);
            if (sumNegative != null)
                constraint.SetCoefficient(sumNegative, -coefficient);
            return this;
        }

        public double GetResultant()
        {
            // With no part created the component is zero; with one part it is that part's value
            // with the sign of its direction.
            if (sumNegative == null && sumPositive == null) return 0;
            if (sumNegative == null) return sumPositive.SolutionValue();
            if (sumPositive == null) return -sumNegative.SolutionValue();
            return sumPositive.SolutionValue() - sumNegative.SolutionValue();
        }

        public bool Error()
        {
            // True only when both parts exceed 1 at once; a missing part makes the lifted
            // comparison false, so a one-sided component never reports an error.
            if (1 < sumNegative?.SolutionValue() && 1 < sumPositive?.SolutionValue()) return true;
            return false;
        }
    }
}
