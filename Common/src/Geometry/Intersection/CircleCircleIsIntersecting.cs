/*
 * Reports whether two circles meet by asking the first circle for its intersections with the
 * second at the given tolerance and checking for any point.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleCircleIsIntersecting : ICalculate<bool>
    {
        private readonly Circle2D circle1;
        private readonly Circle2D circle2;

        internal CircleCircleIsIntersecting(Circle2D circle1, Circle2D circle2)
        {
            this.circle1 = circle1;
            this.circle2 = circle2;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return circle1.GetIntersection(circle2).Tolerance(tolerance).Any();
        }
    }
}
