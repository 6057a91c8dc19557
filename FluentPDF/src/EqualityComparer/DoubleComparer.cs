/*
 * Compares doubles as equal when they differ by less than a set tolerance.
 */
using System;
using System.Collections.Generic;

namespace FluentPDF.EqualityComparer
{
    internal class DoubleComparer : EqualityComparer<double>
    {
        private readonly double tolerance;

        public DoubleComparer(double tolerance)
        {
            this.tolerance = tolerance;
        }

        public override bool Equals(double x, double y)
        {
            // Strict less-than, so a tolerance of 0 makes even identical values unequal.
            return Math.Abs(x - y) < this.tolerance;
        }

        public override int GetHashCode(double obj)
        {
            // A constant hash keeps tolerance-equal values, which could otherwise hash
            // differently, in one bucket.
            return 0;
        }
    }
}
