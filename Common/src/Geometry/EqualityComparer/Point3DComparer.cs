/*
 * Gives hash-based collections an equality for 3D points to a number of decimal places, six by
 * default. Equals delegates to Point3D.Equals with that count, and GetHashCode rounds X, Y and Z
 * to the same count before combining them.
 */
using System;
using System.Collections.Generic;
using Common.ExtensionMethods;

namespace Common.Geometry.EqualityComparer
{
    public class Point3DComparer : IEqualityComparer<Point3D>
    {
        private readonly int decimalTolerance = 6;

        public Point3DComparer()
        {
        }

        public Point3DComparer(int decimalTolerance)
        {
            this.decimalTolerance = decimalTolerance;
        }

        public bool Equals(Point3D x, Point3D y)
        {
            // A null first argument is never equal, even to null.
            if (x == null)
            {
                return false;
            }

            return x.Equals(y, decimalTolerance);
        }

        public int GetHashCode(Point3D obj)
        {
            // Combines the rounded X, Y and Z in that fixed order, wrapping on overflow.
            int temp = 17;
            temp = unchecked(temp * 23 + obj.X.Round(decimalTolerance).GetHashCode());
            temp = unchecked(temp * 23 + obj.Y.Round(decimalTolerance).GetHashCode());
            temp = unchecked(temp * 23 + obj.Z.Round(decimalTolerance).GetHashCode());
            return temp;
        }
    }
}
