/*
 * Finds where a circle crosses a line segment. It intersects the circle with the segment's full
 * line, keeps only the points that lie on the segment within the tolerance, and returns them
 * without duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineSegment2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle;
        private readonly LineSegment2D lineSegment2D;

        internal CircleLineSegment2DIntersection(Circle2D circle, LineSegment2D lineSegment2D)
        {
            this.circle = circle;
            this.lineSegment2D = lineSegment2D;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // The line is unbounded, so crossings beyond either end of the segment can appear
            // here; the loop below filters them out.
            IList<Point2D> points = circle.GetIntersection(lineSegment2D.GetLine()).Tolerance(tolerance);

            // The set compares points with a Point2DComparer built from the same tolerance, so two
            // found points that the comparer judges equal are stored once.
            HashSet<Point2D> intersectionOnLineSegment = new HashSet<Point2D>(new Point2DComparer(tolerance));
            
            foreach (Point2D item in points)
            {
                if (lineSegment2D.IsOn(item).Tolerance(tolerance))
                {
                    intersectionOnLineSegment.Add(item);
                }
            }

            // The list follows the set's enumeration order, not the order GetIntersection
            // returned.
            return intersectionOnLineSegment.ToList();
        }
    }
}
