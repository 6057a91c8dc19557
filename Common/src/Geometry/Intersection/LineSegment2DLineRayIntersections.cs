/*
 * Wraps the ray's single-point intersection with the segment in a list of zero or one entry, so
 * list-based callers get the same answer as the point query.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayIntersections : ICalculate<IList<Point2D>>
    {
        private readonly LineRay lineRay;
        private readonly LineSegment2D lineSegment;

        internal LineSegment2DLineRayIntersections(LineRay lineRay, LineSegment2D lineSegment)
        {
            this.lineRay = lineRay;
            this.lineSegment = lineSegment;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            List<Point2D> intersection = new List<Point2D>();

            // The same tolerance is passed on, so this list agrees with the point query at that
            // tolerance.
            Point2D point = lineRay.GetIntersection(lineSegment).Tolerance(tolerance);

            // A null point means no intersection and becomes an empty list, never null.
            if (point == null)
            {
                return intersection;
            }

            intersection.Add(point);

            return intersection;
        }
    }
}
