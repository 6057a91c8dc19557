/*
 * Reports whether a line and a ray meet by asking the ray for its intersection with the line. A
 * non-null point at the given tolerance means true.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineRayIsIntersecting : ICalculate<bool>
    {
        private readonly Line2D line;
        private readonly LineRay lineRay;

        internal Line2DLineRayIsIntersecting(Line2D line, LineRay lineRay)
        {
            this.line = line;
            this.lineRay = lineRay;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return lineRay.GetIntersection(line).Tolerance(tolerance) != null;
        }
    }
}
