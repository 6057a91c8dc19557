/*
 * Finds where two rays cross. It extends both rays to full lines, intersects the lines, and then
 * requires the point to lie on each ray within the tolerance; otherwise it returns null.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineRaysIntersection : ICalculate<Point2D>
    {
        private readonly LineRay lineRay1;
        private readonly LineRay lineRay2;

        internal LineRaysIntersection(LineRay lineRay1, LineRay lineRay2)
        {
            this.lineRay1 = lineRay1;
            this.lineRay2 = lineRay2;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            // A missing second ray means there is nothing to intersect, so the result is null.
            if (lineRay2 == null)
            {
                return null;
            }

            Line2D line1 = lineRay1.GetLine();
            Line2D line2 = lineRay2.GetLine();

            Point2D point = line1.GetIntersection(line2).Tolerance(tolerance);

            // Both membership tests are needed: the lines can cross behind the start of either
            // ray, and each test rules out one of those cases.
            if (!lineRay1.IsOn(point).Tolerance(tolerance))
            {
                return null;
            }

            if (!lineRay2.IsOn(point).Tolerance(tolerance))
            {
                return null;
            }

            return point;
        }
    }
}
