/*
 * Counts how often a ray crosses a set of shapes by asking each shape for its own count at the
 * given tolerance and adding the results. An empty list gives zero.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class LineRayIntersectionCounter : ICalculate<int>
    {
        private readonly LineRay lineRay;
        /// <summary>
        /// This is the caller's list kept by reference, so later changes to it are seen by later
        /// calculations.
        /// </summary>
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public LineRayIntersectionCounter(LineRay lineRay, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay = lineRay;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<int> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<int>(this);
        }

        public int Calculate(double tolerance)
        {
            // Nothing is merged across shapes, so a point where two shapes meet can be counted
            // once per shape.
            return intersectionCount.Sum(lineRayIntersectionCount =>
                lineRayIntersectionCount.IntersectionCount(lineRay).Tolerance(tolerance));
        }
    }
}
