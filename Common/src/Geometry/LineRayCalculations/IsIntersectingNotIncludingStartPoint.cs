/*
 * Tells whether a ray meets a contour away from its own start point. Each part's intersections are
 * computed at the given tolerance, and Any stops at the first qualifying point.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    /// <summary>
    /// Whether the ray meets any contour part somewhere other than at its own start point.
    /// </summary>
    internal sealed class IsIntersectingNotIncludingStartPoint : ICalculate<bool>
    {
        private readonly LineRay lineRay;
        private readonly IList<ILineRayIntersectionCount> contour;

        internal IsIntersectingNotIncludingStartPoint(LineRay lineRay, IList<ILineRayIntersectionCount> contour)
        {
            this.lineRay = lineRay;
            this.contour = contour;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // Null points and points matching the start within tolerance are skipped, so a ray
            // starting on a corner needs another hit.
            return contour.Any(part => part.GetIntersections(lineRay).Tolerance(tolerance)
                .Any(point => point != null && !point.Equals(lineRay.Point, tolerance)));
        }
    }
}
