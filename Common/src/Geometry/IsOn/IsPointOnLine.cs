/*
 * Checks whether a point lies on an infinite line. A null point gives false; otherwise the
 * absolute distance from the line must be strictly below the tolerance.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    using Math = System.Math;
    internal sealed class IsPointOnLine : ICalculate<bool>
    {
        private readonly Line2D line2D;
        private readonly Point2D point;

        internal IsPointOnLine(Line2D line2D, Point2D point)
        {
            this.line2D = line2D;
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

            // Math.Abs lets DistanceToPoint return a signed value, and a zero tolerance never
            // passes.
            return Math.Abs(line2D.DistanceToPoint(point)) < tolerance;
        }
    }
}
