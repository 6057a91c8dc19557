/*
 * A point is on the circle when its distance from the centre differs from the radius by strictly
 * less than the tolerance. For example, radius 5, distance 5.0004 and tolerance 0.001 give true.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    using Math = System.Math;
    internal sealed class IsPointOnCircle : ICalculate<bool>
    {
        private readonly Circle2D circle;
        private readonly Point2D point;

        internal IsPointOnCircle(Circle2D circle, Point2D point)
        {
            this.circle = circle;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // Because the comparison is strict, a tolerance of zero or below always gives false.
            return Math.Abs(new Point2D(circle.Center, point).GetLength() - circle.Radius) < tolerance;
        }
    }
}
