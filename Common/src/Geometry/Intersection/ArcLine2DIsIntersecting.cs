/*
 * Checks whether an arc and an infinite line meet by asking the arc for its line intersections at
 * the given tolerance and returning true when at least one point comes back.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLine2DIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly Line2D line;

        internal ArcLine2DIsIntersecting(Arc2D arc, Line2D line)
        {
            this.arc = arc;
            this.line = line;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return arc.GetIntersection(line).Tolerance(tolerance).Any();
        }
    }
}
