/*
 * Lists the points where a ray and a line segment meet, including cases where they lie along each
 * other. It turns the ray into a LineSegment2D with GetLineSegment2D and reuses the
 * segment-against-segment parallel intersection. The flag chooses only parallel overlaps or all
 * intersections, and a missing segment or ray gives an empty list.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayParallelIntersection : ICalculate<IList<Point2D>>
    {
        private readonly LineRay lineRay;
        private readonly LineSegment2D lineSegment;
        /// <summary>
        /// True limits the result to parallel overlaps; false also lets an ordinary crossing
        /// through.
        /// </summary>
        private readonly bool onlyParallelIntersections;

        internal LineSegment2DLineRayParallelIntersection(LineRay lineRay, LineSegment2D lineSegment, bool onlyParallelIntersections)
        {
            this.lineRay = lineRay;
            this.lineSegment = lineSegment;
            this.onlyParallelIntersections = onlyParallelIntersections;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            List<Point2D> intersection = new List<Point2D>();

            if (lineSegment == null)
            {
                return intersection;
            }

            if (lineRay == null)
            {
                return intersection;
            }

            if (onlyParallelIntersections)
            {
                // How far the ray reaches depends on the segment that GetLineSegment2D builds from
                // it.
                return lineSegment.GetIntersection(lineRay.GetLineSegment2D()).OnlyParallelIntersections().Tolerance(tolerance);
            }

            return lineSegment.GetIntersection(lineRay.GetLineSegment2D()).IncludeParallelIntersections().Tolerance(tolerance);
        }
    }
}
