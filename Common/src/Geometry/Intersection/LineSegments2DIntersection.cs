/*
 * Intersects two line segments and acts as its own tolerance builder. Each Tolerance overload
 * wraps this instance in a new ToleranceBuilder, and the parallel variants return list builders
 * from LineSegments2DParallelIntersection. The single-point path intersects segment one with
 * segment two's full line and then requires the point to lie on segment two as well.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments2DIntersection :
        ILineSegmentToleranceBuilder<Point2D, IList<Point2D>>, ICalculate<Point2D>, IToleranceBuilder<Point2D>
    {
        private readonly LineSegment2D lineSegment1;
        private readonly LineSegment2D lineSegment2;

        internal LineSegments2DIntersection(LineSegment2D lineSegment1, LineSegment2D lineSegment2)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
        }

        public IToleranceBuilder<IList<Point2D>> IncludeParallelIntersections()
        {
            // False returns ordinary crossings as well as overlaps of parallel segments.
            return new LineSegments2DParallelIntersection(lineSegment1, lineSegment2, false).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> OnlyParallelIntersections()
        {
            // True returns only overlaps of parallel segments.
            return new LineSegments2DParallelIntersection(lineSegment1, lineSegment2, true).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            // A second segment whose ends coincide within the tolerance has no direction to form a
            // line from, so the result is null before GetLine is called.
            if (lineSegment2.Point1.Equals(lineSegment2.Point2, tolerance))
            {
                return null;
            }

            // Segment one's intersection with segment two's full line handles segment one's
            // bounds, so only segment two's bounds remain to be checked.
            Point2D point = lineSegment1.GetIntersection(lineSegment2.GetLine()).Tolerance(tolerance);

            if (point == null)
            {
                return null;
            }

            // Drops crossings that fall outside segment two.
            if (!lineSegment2.IsOn(point).Tolerance(tolerance))
            {
                return null;
            }

            return point;
        }

        public Point2D ToleranceDefault()
        {
            return InitializeToleranceBuilder().ToleranceDefault();
        }

        public Point2D Tolerance(int decimalTolerance)
        {
            return InitializeToleranceBuilder().Tolerance(decimalTolerance);
        }

        public Point2D Tolerance(double tolerance)
        {
            return InitializeToleranceBuilder().Tolerance(tolerance);
        }
    }
}
