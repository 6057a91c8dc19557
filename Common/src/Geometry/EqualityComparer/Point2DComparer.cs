/*
 * Compares 2D points within a tolerance for hash-based collections, and keeps that tolerance in
 * two forms. Equals passes a small distance-like value to Point2D.Equals, and GetHashCode rounds X
 * and Y to a decimal-place count. Each constructor sets both forms, and the defaults are 1e-6 and
 * 6 places.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common.ExtensionMethods;

namespace Common.Geometry.EqualityComparer
{
    using Math = System.Math;
    public class Point2DComparer : IEqualityComparer<Point2D>
    {
        private readonly double tolerance = Math.Pow(10, -6);
        private readonly int decimalTolerance = 6;

        public Point2DComparer()
        {
        }

        public Point2DComparer(int decimalTolerance)
        {
            this.decimalTolerance = decimalTolerance;
            // Keeps both forms in step: 3 places gives a tolerance of 0.001.
            tolerance = Math.Pow(10, -decimalTolerance);
        }

        public Point2DComparer(double tolerance)
        {
            this.tolerance = tolerance;
            // The decimal count comes from the digits of 1/tolerance. For example, 0.001 gives
            // 1000, whose four characters minus one give 3, and 0.5 gives "2", which gives 0
            // places.
            double decimals = Math.Round(1 / tolerance, 0);

            // A tolerance of 2 or more makes 1/tolerance round to 0, so hashing falls back to
            // whole numbers.
            if (decimals < 1)
            {
                decimalTolerance = 0;
            }
            else
            {
                decimalTolerance = decimals.ToString(CultureInfo.InvariantCulture).Length - 1;
            }
        }

        public bool Equals(Point2D x, Point2D y)
        {
            // A null first argument always compares as unequal.
            if (x == null)
            {
                return false;
            }

            return x.Equals(y, tolerance);
        }

        public int GetHashCode(Point2D obj)
        {
            // Only X and Y feed the hash, each rounded to decimalTolerance, and the sum wraps
            // rather than throwing on overflow.
            int temp = 17;
            temp = unchecked(temp * 23 + obj.X.Round(decimalTolerance).GetHashCode());
            temp = unchecked(temp * 23 + obj.Y.Round(decimalTolerance).GetHashCode());
            return temp;
        }
    }
}
