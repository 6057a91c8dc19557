/*
 * Intersects an infinite line with a ray. It extends the ray to a full line, finds the crossing,
 * and keeps it only if the point lies on the ray itself within the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineRayIntersection : ICalculate<Point2D>
    {
        private readonly Line2D line;
        private readonly LineRay lineRay;

        internal Line2DLineRayIntersection(Line2D line, LineRay lineRay)
        {
            this.line = line;
            this.lineRay = lineRay;
        }

        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            Line2D newLine = lineRay.GetLine();

            Point2D intersectionPoint = line.GetIntersection(newLine).Tolerance(tolerance);

            // The crossing of the two full lines may sit behind the ray's start; such a point is
            // rejected and null is returned.
            if (!lineRay.IsOn(intersectionPoint).Tolerance(tolerance))
            {
                return null;
            }

            return intersectionPoint;
        }
    }
}
