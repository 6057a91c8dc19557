/*
 * Says whether an arc and a ray meet by asking the arc for its ray intersections at the given
 * tolerance and checking whether the resulting list has any point.
 */
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLineRayIsIntersecting : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly LineRay lineRay;

        internal ArcLineRayIsIntersecting(Arc2D arc, LineRay lineRay)
        {
            this.arc = arc;
            this.lineRay = lineRay;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return arc.GetIntersection(lineRay).Tolerance(tolerance).Any();
        }
    }
}
