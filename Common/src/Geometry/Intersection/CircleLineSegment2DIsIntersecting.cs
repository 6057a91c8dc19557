/*
 * Reports whether a circle and a line segment meet: true when the circle's intersection with the
 * segment, at the given tolerance, holds any point. Whether points past the segment ends count
 * depends on that GetIntersection call.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Linq;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineSegment2DIsIntersecting : ICalculate<bool>
    {
        private readonly Circle2D circle;
        private readonly LineSegment2D lineSegment;

        internal CircleLineSegment2DIsIntersecting(Circle2D circle, LineSegment2D lineSegment)
        {
            this.circle = circle;
            this.lineSegment = lineSegment;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return circle.GetIntersection(lineSegment).Tolerance(tolerance).Any();
        }
    }
}
