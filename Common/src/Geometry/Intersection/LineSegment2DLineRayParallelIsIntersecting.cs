/*
 * Reports whether a ray and a line segment meet when parallel overlaps are taken into account. It
 * asks the ray for its intersection with the segment through the parallel list builders and tests
 * whether the list is non-empty. A missing ray gives false.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayParallelIsIntersecting : ICalculate<bool>
    {
        private readonly LineRay lineRay;
        private readonly LineSegment2D lineSegment;
        /// <summary>
        /// True counts only parallel overlaps; false also counts ordinary crossings.
        /// </summary>
        private readonly bool onlyParallelIntersections;

        internal LineSegment2DLineRayParallelIsIntersecting(LineRay lineRay, LineSegment2D lineSegment, bool onlyParallelIntersections)
        {
            this.lineRay = lineRay;
            this.lineSegment = lineSegment;
            this.onlyParallelIntersections = onlyParallelIntersections;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            if (lineRay == null)
            {
                return false;
            }

            if (onlyParallelIntersections)
            {
                // The parallel list builders return lists, empty when nothing meets.
                return lineRay.GetIntersection(lineSegment).OnlyParallelIntersections().Tolerance(tolerance).Count > 0;
            }

            // With false, an ordinary single crossing is enough to make the list non-empty.
            return lineRay.GetIntersection(lineSegment).IncludeParallelIntersections().Tolerance(tolerance).Count > 0;
        }
    }
}
