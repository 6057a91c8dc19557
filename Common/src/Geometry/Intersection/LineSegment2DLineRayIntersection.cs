/*
 * Intersects a ray with a line segment, and also serves as its own tolerance builder. The
 * Tolerance methods each wrap this instance in a new ToleranceBuilder and let it pick the
 * tolerance. IncludeParallelIntersections and OnlyParallelIntersections switch to
 * LineSegment2DLineRayParallelIntersection, which returns lists so that overlapping parallel
 * pieces can yield more than one point. The single-point path extends the segment to its line,
 * intersects that line with the ray, and keeps the point only if it is on the segment.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayIntersection :
        ILineSegmentToleranceBuilder<Point2D, IList<Point2D>>, ICalculate<Point2D>, IToleranceBuilder<Point2D>
    {
        private readonly LineRay lineRay;
        private readonly LineSegment2D lineSegment;

        internal LineSegment2DLineRayIntersection(LineRay lineRay, LineSegment2D lineSegment)
        {
            this.lineRay = lineRay;
            this.lineSegment = lineSegment;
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

        public IToleranceBuilder<IList<Point2D>> IncludeParallelIntersections()
        {
            // Passing false keeps ordinary crossings as well as parallel overlaps.
            return new LineSegment2DLineRayParallelIntersection(lineRay, lineSegment, false).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> OnlyParallelIntersections()
        {
            // Passing true restricts the result to overlaps between parallel pieces.
            return new LineSegment2DLineRayParallelIntersection(lineRay, lineSegment, true).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            // A missing segment or ray gives null rather than an exception.
            if (lineSegment == null)
            {
                return null;
            }

            if (lineRay == null)
            {
                return null;
            }

            // The segment's full line may be crossed outside the segment, so the result is checked
            // against the segment bounds below.
            Point2D point = lineRay.GetIntersection(lineSegment.GetLine()).Tolerance(tolerance);

            if (lineSegment.IsOn(point).Tolerance(tolerance))
            {
                return point;
            }

            return null;
        }
    }
}
