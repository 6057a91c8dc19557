/*
 * Checks whether a point lies on a line segment. Null points fail, the point must lie on the
 * segment's full line, and it must then fall inside the segment's bounding box at the given
 * tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    internal sealed class IsPointOnLineSegment : ICalculate<bool>
    {
        private readonly LineSegment2D lineSegment2D;
        private readonly Point2D point;

        internal IsPointOnLineSegment(LineSegment2D lineSegment2D, Point2D point)
        {
            this.lineSegment2D = lineSegment2D;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            if (point == null)
            {
                return false;
            }

            if (lineSegment2D.GetLine().IsOn(point).Tolerance(tolerance) == false)
            {
                return false;
            }

            // For a point already on the line, the box test limits it to the stretch between the
            // ends. For example, with segment (0,0)-(2,0), the point (3,0) is on the line but
            // outside the box.
            return lineSegment2D.GetBoundingBox2D().IsPointInside(point, tolerance);
        }
    }
}
