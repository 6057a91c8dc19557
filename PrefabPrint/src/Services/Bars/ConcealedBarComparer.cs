/*
 * Equality comparer that treats two concealed bars as equal when they have the same runtime type
 * and their 2D bounding boxes agree after rounding to six decimals in minimum point, maximum point
 * and size. The hash is built from the same rounded values, so bars that are equal also hash
 * alike, as a HashSet needs. Bars with different outlines but the same bounding box count as
 * equal.
 */
using Domain.Models.Dimension.Mark.Bars.ConcealedBar;
using System.Collections.Generic;
using Common.ExtensionMethods;

namespace PrefabPrint.Services.Bars;

public class ConcealedBarComparer : IEqualityComparer<ConcealedBar>
{
    /// <summary>
    /// Values are rounded rather than compared with a difference, so 1.0000004 and 1.0000001 match,
    /// while 0.0000004 and 0.0000006 round apart and do not.
    /// </summary>
    private readonly int decimalTolerance = 6;

    public bool Equals(ConcealedBar? bar1, ConcealedBar? bar2)
    {
        // Same instance, including both null, is equal without reading any geometry.
        if (ReferenceEquals(bar1, bar2))
        {
            return true;
        }

        if (bar1 == null)
        {
            return false;
        }

        if (bar2 == null)
        {
            return false;
        }

        // Different derived types never match, even with identical boxes.
        if (bar1.GetType() != bar2.GetType())
        {
            return false;
        }

        var bb1 = bar1.Geometry.GetBoundingBox2D();
        var bb2 = bar2.Geometry.GetBoundingBox2D();

        // Each of the six rounded coordinates must match; the && chain stops at the first
        // mismatch.
        return bb1.MinimumPoint.X.Round(decimalTolerance).Equals(bb2.MinimumPoint.X.Round(decimalTolerance)) &&
               bb1.MinimumPoint.Y.Round(decimalTolerance).Equals(bb2.MinimumPoint.Y.Round(decimalTolerance)) &&
               bb1.MaximumPoint.X.Round(decimalTolerance).Equals(bb2.MaximumPoint.X.Round(decimalTolerance)) &&
               bb1.MaximumPoint.Y.Round(decimalTolerance).Equals(bb2.MaximumPoint.Y.Round(decimalTolerance)) &&
               bb1.Size.X.Round(decimalTolerance).Equals(bb2.Size.X.Round(decimalTolerance)) &&
               bb1.Size.Y.Round(decimalTolerance).Equals(bb2.Size.Y.Round(decimalTolerance));
    }

    public int GetHashCode(ConcealedBar obj)
    {
        // Uses exactly the rounded fields Equals compares, so any field added there must be added
        // here too.
        var boundingBox = obj.Geometry.GetBoundingBox2D();

        const int hashPrime = 23;
        unchecked // Overflow is fine, just wrap
        {
            // Seed 17 and multiplier 23 mix the six values in order, so swapping fields changes
            // the hash.
            var hash = 17;
            hash = hash * hashPrime + boundingBox.MinimumPoint.X.Round(decimalTolerance).GetHashCode();
            hash = hash * hashPrime + boundingBox.MinimumPoint.Y.Round(decimalTolerance).GetHashCode();
            hash = hash * hashPrime + boundingBox.MaximumPoint.X.Round(decimalTolerance).GetHashCode();
            hash = hash * hashPrime + boundingBox.MaximumPoint.Y.Round(decimalTolerance).GetHashCode();
            hash = hash * hashPrime + boundingBox.Size.X.Round(decimalTolerance).GetHashCode();
            hash = hash * hashPrime + boundingBox.Size.Y.Round(decimalTolerance).GetHashCode();
            return hash;
        }
    }
}
