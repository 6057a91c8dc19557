/*
 * Reports whether an arc and a circle meet by asking the arc for its intersections with the circle
 * at the given tolerance and testing whether any exist.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcCircleIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly Circle2D circle;

        internal ArcCircleIsIntersecting(Arc2D arc, Circle2D circle)
        {
            this.arc = arc;
            this.circle = circle;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // The full intersection list is still built before Any looks at it.
            return arc.GetIntersection(circle).Tolerance(tolerance).Any();
        }
    }
}
