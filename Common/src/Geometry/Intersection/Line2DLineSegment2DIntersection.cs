/*
 * Intersects an infinite line with a line segment. It extends the segment to its full line, finds
 * where that line crosses the given line, and returns the point only if it also lies on the
 * segment within the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineSegment2DIntersection : ICalculate<Point2D>
    {
        private readonly LineSegment2D lineSegment;
        private readonly Line2D line;

        internal Line2DLineSegment2DIntersection(Line2D line, LineSegment2D lineSegment)
        {
            this.lineSegment = lineSegment;
            this.line = line;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            Point2D intersectionPoint = lineSegment.GetLine().GetIntersection(line).Tolerance(tolerance);

            // A crossing beyond either end of the segment is rejected, so null is returned.
            if (!lineSegment.IsOn(intersectionPoint).Tolerance(tolerance))
            {
                return null;
            }

            return intersectionPoint;
        }
    }
}
