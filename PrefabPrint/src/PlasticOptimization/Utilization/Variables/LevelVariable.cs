/*
 * Wraps one solver variable, bounded to 0..100, that belongs to a level value. It counts how often
 * the variable is handed out. That count later becomes its share of an objective weight. Equality
 * compares the stored level with a number within a tolerance.
 */
using System;
using Common.InversionOfControl;
using Google.OrTools.LinearSolver;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables
{
    public class LevelVariable : IFloatingEquatable<double>
    {
        private readonly Solver solver;
        private readonly Variable variable;
        private readonly double level;
        private double coefficient;

        public LevelVariable(Solver solver, double level)
        {
            this.level = level;
            variable = solver.MakeNumVar(0, 100, Guid.NewGuid().ToString());
            this.solver = solver;
        }

        /// <summary>
        /// Each call raises the count, so every use must go through this method before
        /// SetCoefficient turns the count into a weight.
        /// </summary>
        public Variable GetVariableAndAddToCoefficient()
        {
            coefficient++;
            return variable;
        }

        public double GetCoefficient()
        {
            return coefficient;
        }

        public void SetCoefficient(double sumAllCoefficients)
        {
            // The weight is this count divided by the caller's total; for example, 3 over 12 gives
            // 0.25. A total of 0 gives a non-finite weight.
            solver.Objective().SetCoefficient(variable, coefficient / sumAllCoefficients);
        }

        public bool Equals(double other)
        {
            // The default tolerance is 0.1, so levels 3.00 and 3.09 compare equal.
            return Equals(other, 0.1);
        }

        public bool Equals(double other, int decimalTolerance)
        {
            // A decimal tolerance of 2 becomes 10^-2 = 0.01.
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        public bool Equals(double other, double tolerance)
        {
            return Math.Abs(level - other) < tolerance;
        }
    }
}
