/*
 * Computes the single crossing point of two infinite 2D lines, or returns null when their
 * directions are parallel within the tolerance. The result is a point on line1, found by solving
 * for how far along line1 the crossing lies.
 */
using Common.Implementations.Builders;
using Common.Interfaces;


namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLine2DIntersection : ICalculate<Point2D>
    {
        private readonly Line2D line1;
        private readonly Line2D line2;

        internal Line2DLine2DIntersection(Line2D line1, Line2D line2)
        {
            this.line1 = line1;
            this.line2 = line2;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            // With parallel directions, line1's direction dotted with line2's perpendicular would
            // be zero, so this early return keeps the division below from dividing by zero.
            if (line1.GetDirection().IsParallel(line2.GetDirection(), tolerance))
            {
                return null;
            }
            
            Point2D vectorBetweenPoints = new Point2D(line2.Point, line1.Point);
            
            // A quarter turn of line2's direction gives a vector with no component along line2. It
            // is taken from a deep copy so the rotation works on a vector of its own.
            Point2D direction2Perpendicular = line2.GetDirection().DeepCopy().GetPerpendicularCounterClockwise();

            // Projecting onto that perpendicular drops any movement along line2, so the ratio
            // between the offset of the two base points and line1's direction gives the distance
            // along line1 at which the lines meet.
            double distanceAlongLine1 = - direction2Perpendicular.DotProduct(vectorBetweenPoints) / direction2Perpendicular.DotProduct(line1.Direction);

            return line1.GetPointOnLine(distanceAlongLine1);
        }
    }
}
