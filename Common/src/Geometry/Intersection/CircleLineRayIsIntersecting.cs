/*
 * Answers whether a circle and a ray meet. It asks the circle for its intersection points with the
 * ray at the chosen tolerance and reports whether any came back. InitializeToleranceBuilder wraps
 * this instance so the caller picks the tolerance through the builder.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Linq;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineRayIsIntersecting : ICalculate<bool>
    {
        private readonly Circle2D circle;
        private readonly LineRay lineRay;

        internal CircleLineRayIsIntersecting(Circle2D circle, LineRay lineRay)
        {
            this.circle = circle;
            this.lineRay = lineRay;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return circle.GetIntersection(lineRay).Tolerance(tolerance).Any();
        }
    }
}
