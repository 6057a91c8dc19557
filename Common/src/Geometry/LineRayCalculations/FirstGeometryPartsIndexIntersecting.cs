/*
 * Finds which contour part the ray hits closest to its start. Each part's intersections with the
 * ray are computed at the given tolerance and measured from the ray's start point. The part
 * holding the smallest distance wins. The result comes either through the tolerance builder or
 * from a direct Calculate call.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    /// <summary>
    /// The index of the contour part that the ray meets first, i.e. nearest its start point; -1
    /// when it meets none.
    /// </summary>
    internal sealed class FirstGeometryPartsIndexIntersecting : ICalculate<int>
    {
        private readonly LineRay lineRay;
        private readonly IList<ILineRayIntersectionCount> contour;

        internal FirstGeometryPartsIndexIntersecting(LineRay lineRay, IList<ILineRayIntersectionCount> contour)
        {
            this.lineRay = lineRay;
            this.contour = contour;
        }

        public IToleranceBuilder<int> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<int>(this);
        }

        public int Calculate(double tolerance)
        {
            var index = -1;
            var nearest = double.MaxValue;
            for (var i = 0; i < contour.Count; i++)
            {
                // Null intersection points are skipped, so a part with no real hit never changes
                // the index.
                foreach (var point in contour[i].GetIntersections(lineRay).Tolerance(tolerance).Where(x => x != null))
                {
                    var distance = lineRay.Point.DistanceToPoint(point);
                    // Strict less-than keeps the earlier part on ties, e.g. parts 1 and 3 both at
                    // distance 2 give 1.
                    if (distance < nearest)
                    {
                        nearest = distance;
                        index = i;
                    }
                }
            }

            return index;
        }
    }
}
