/*
 * Creates one non-negative solver variable for a plastic capacity and, when the limit is finite, a
 * utilization constraint that links it with slack variables. A null limit, or one whose magnitude
 * is below 0.1, creates no variable. In that case GetValue returns 0 and AddToConstraint does
 * nothing. Limits of magnitude 10^12 or more get a variable but no constraint, so they are
 * effectively unbounded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.OrTools.LinearSolver;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables
{
    public class PlasticVariableLimit
    {
        private readonly double limit;
        private readonly Variable variable;
        private const double Tolerance = 0.1;

        public PlasticVariableLimit(Solver solver, IEnumerable<Variable> slacks, double? limit, string variableName)
        {
            // With a null limit the stored limit stays 0 and the variable stays null.
            if (limit == null) return;

            this.limit = limit.Value;

            if (Math.Abs(limit.Value) < Tolerance) return;

            variable = solver.MakeNumVar(0, double.PositiveInfinity, variableName);

            // Magnitudes of 10^12 or more are treated as unbounded, so the variable is created
            // without any utilization constraint.
            if (Math.Abs(limit.Value) < Math.Pow(10, 12))
            {
                DefineConstraints(solver, slacks);
            }
        }

        public double GetValue()
        {
            return variable == null ? 0 : variable.SolutionValue();
        }

        public void AddToConstraint(Constraint constraint, double coefficient)
        {
            // Coefficients smaller than 10^-4 in magnitude are dropped, which leaves the variable
            // out of that constraint.
            if (Math.Abs(coefficient) < Math.Pow(10, -4))
            {
                return;
            }

            if (variable != null)
            {
                constraint.SetCoefficient(variable, coefficient);
            }
        }

        public Variable GetVariable()
        {
            return variable;
        }

        private void DefineConstraints(Solver solver, IEnumerable<Variable> slacks)
        {
            // Keeps variable/limit plus the slacks between 0 and 100; for example, with limit 200
            // and slacks summing 10, the variable can reach at most 200 * 90 = 18000.
            var constraint = solver.MakeConstraint(0, 100);
            constraint.SetCoefficient(variable, 1 / limit);

            // Null entries in the slack list are skipped rather than added to the constraint.
            foreach (var slack in slacks.Where(x => x != null))
            {
                constraint.SetCoefficient(slack, 1);
            }
        }
    }
}
