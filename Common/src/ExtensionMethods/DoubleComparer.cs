/*
 * Compares doubles as equal when they differ by at most 10^-decimalTolerance, and hashes them by
 * rounding to that many decimals.
 */
using System;
using System.Collections.Generic;

namespace Common.ExtensionMethods
{
    using Math = System.Math;
    public class DoubleComparer : IEqualityComparer<double>
    {
        public DoubleComparer(int decimalTolerance)
        {
            this.decimalTolerance = decimalTolerance;
            // For example, decimalTolerance 3 gives tolerance 0.001, so 2.0000 and 2.0008 compare
            // equal.
            tolerance = Math.Pow(10, -decimalTolerance);
        }

        public bool Equals(double value1, double value2)
        {
            return Math.Abs(value1 - value2) <= tolerance;
        }

        public int GetHashCode(double value)
        {
            var rounded = Math.Round(value, decimalTolerance);

            return rounded.GetHashCode();
        }

        private readonly int decimalTolerance;
        private readonly double tolerance;
    }
}
