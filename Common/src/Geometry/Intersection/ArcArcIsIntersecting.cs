/*
 * Answers whether two arcs meet by running the arc-arc intersection with the same tolerance and
 * checking that at least one point came back.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcArcIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc1;
        private readonly Arc2D arc2;

        internal ArcArcIsIntersecting(Arc2D arc1, Arc2D arc2)
        {
            this.arc1 = arc1;
            this.arc2 = arc2;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // A new intersection calculator is built on each call, so every call repeats the full
            // circle and arc tests.
            return new ArcArcIntersection(arc1, arc2).InitializeToleranceBuilder().Tolerance(tolerance).Any();
        }
    }
}
