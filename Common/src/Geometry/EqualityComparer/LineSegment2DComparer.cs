/*
 * Lets hash-based collections treat two line segments as equal when they match to a set number of
 * decimal places, six unless the constructor supplies another count. Equals hands the check to
 * LineSegment2D.Equals with that count, and GetHashCode rounds each coordinate to the same count.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;

namespace Common.Geometry.EqualityComparer
{
    public class LineSegment2DComparer : IEqualityComparer<LineSegment2D>
    {
        private readonly int decimalTolerance = 6;

        public LineSegment2DComparer()
        {
        }

        public LineSegment2DComparer(int decimalTolerance)
        {
            this.decimalTolerance = decimalTolerance;
        }

        public bool Equals(LineSegment2D x, LineSegment2D y)
        {
            // A null first argument is never equal to anything, not even to a null second
            // argument.
            if (x == null)
            {
                return false;
            }

            return x.Equals(y, decimalTolerance);
        }

        public int GetHashCode(LineSegment2D obj)
        {
            // Mixes Point1.X, Point1.Y, Point2.X and Point2.Y in that order with a
            // multiply-by-23-and-add step. Unchecked lets the sum wrap on overflow instead of
            // throwing.
            int temp = 17;
            temp = unchecked(temp * 23 + obj.Point1.X.Round(decimalTolerance).GetHashCode());
            temp = unchecked(temp * 23 + obj.Point1.Y.Round(decimalTolerance).GetHashCode());
            temp = unchecked(temp * 23 + obj.Point2.X.Round(decimalTolerance).GetHashCode());
            temp = unchecked(temp * 23 + obj.Point2.Y.Round(decimalTolerance).GetHashCode());
            return temp;
        }
    }
}
