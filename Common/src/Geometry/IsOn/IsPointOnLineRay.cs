/*
 * Checks whether a point lies on a ray. The point must first be on the ray's full line, and then
 * the line parameter of its nearest point must be greater than minus the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    internal sealed class IsPointOnLineRay : ICalculate<bool>
    {
        private readonly LineRay lineRay;
        private readonly Point2D point;

        internal IsPointOnLineRay(LineRay lineRay, Point2D point)
        {
            this.lineRay = lineRay;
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

            // The ray's whole line is used first, so only points at the right distance reach the
            // parameter check.
            Line2D line = lineRay.GetLine();

            if (line.IsOn(point).Tolerance(tolerance) == false)
            {
                return false;
            }

            // Only lambda at or below −tolerance is rejected. For example, lambda −1e-9 with
            // tolerance 1e-6 still counts as on the ray.
            double lambda = line.GetLambdaToNearestPoint(point);

            return -tolerance < lambda;
        }
    }
}
