/*
 * Treats two GraphArea instances as equal when all six bound and span values match exactly, which
 * lets Distinct drop duplicate candidate bands. GetHashCode mixes the same six fields, so equal
 * bands always hash alike.
 */
using System.Collections.Generic;

namespace FluentPDF.Chart.Graph
{
    internal class GraphAreaComparer : IEqualityComparer<GraphArea>
    {
        public bool Equals(GraphArea x, GraphArea y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null)) return false;
            if (ReferenceEquals(y, null)) return false;
            // Instances of different runtime types never match, even when their values are equal.
            if (x.GetType() != y.GetType()) return false;
            return x.SmallestYMinValue.Equals(y.SmallestYMinValue) && x.LargestYMinValue.Equals(y.LargestYMinValue) && x.LargestYMaxValue.Equals(y.LargestYMaxValue) &&
                   x.SmallestYMaxValue.Equals(y.SmallestYMaxValue) && x.OriginalSpanArea.Equals(y.OriginalSpanArea) && x.SpanArea.Equals(y.SpanArea);
        }

        public int GetHashCode(GraphArea obj)
        {
            // The multiply-by-397 and XOR steps may overflow; unchecked lets them wrap instead of
            // throwing in a checked build.
            unchecked
            {
                var hashCode = obj.SmallestYMinValue.GetHashCode();
                hashCode = (hashCode * 397) ^ obj.LargestYMinValue.GetHashCode();
                hashCode = (hashCode * 397) ^ obj.LargestYMaxValue.GetHashCode();
                hashCode = (hashCode * 397) ^ obj.SmallestYMaxValue.GetHashCode();
                hashCode = (hashCode * 397) ^ obj.OriginalSpanArea.GetHashCode();
                hashCode = (hashCode * 397) ^ obj.SpanArea.GetHashCode();
                return hashCode;
            }
        }
    }
}
