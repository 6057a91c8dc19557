/*
 * Tests whether a point lies on an arc in two stages: first on the full circle within the distance
 * tolerance, then inside the arc's angular range. The range test runs counter-clockwise when
 * StartAngle is below EndAngle, and clockwise otherwise, including when the two are equal. Both
 * bounds are shifted by whole turns until the point's angle is no longer beyond the bound it first
 * exceeded, and then it is compared against the other bound. The angular comparisons use a fixed
 * 1e-12 radians, independent of the caller's tolerance.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    using Math = System.Math;
    internal sealed class IsPointOnArc : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly Point2D point;
        /// <summary>
        /// This is a fixed angular margin in radians. The caller's tolerance only affects the
        /// circle-distance check.
        /// </summary>
        private readonly double angleTolerance = Math.Pow(10, -12);

        internal IsPointOnArc(Arc2D arc, Point2D point)
        {
            this.arc = arc;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // Points off the circle fail at once, so the angle checks only run on points at the
            // right distance.
            if (arc.ToCircle().IsOn(point).Tolerance(tolerance) == false)
            {
                return false;
            }

            if (arc.StartAngle < arc.EndAngle)
            {
                return CounterClockWise();
            }

            return ClockWise();
        }

        /// <summary>
        /// Example: start 3π/2, end 5π/2, point angle 0.1. The angle is below start, so both bounds
        /// drop by 2π to −π/2 and π/2. Since 0.1 &lt; π/2, the result is true.
        /// </summary>
        private bool CounterClockWise()
        {
            double startAngle = arc.StartAngle;
            double endAngle = arc.EndAngle;
            double angle = GetAngle();

            // The point lies below start. The bounds are lowered a turn at a time until start is
            // at or below the angle, and then the angle must not exceed end.
            if (angle < startAngle - angleTolerance)
            {
                while (angle < startAngle - angleTolerance)
                {
                    startAngle -= 2 * Math.PI;
                    endAngle -= 2 * Math.PI;
                }

                if (angle < endAngle + angleTolerance)
                {
                    return true;
                }

                return false;
            }

            // The point lies above end. The bounds are raised a turn at a time until end reaches
            // the angle, and then the angle must be above start.
            if (endAngle + angleTolerance < angle)
            {
                while (endAngle + angleTolerance < angle)
                {
                    startAngle += 2 * Math.PI;
                    endAngle += 2 * Math.PI;
                }

                if (startAngle - angleTolerance < angle)
                {
                    return true;
                }

                return false;
            }

            // The angle already falls between start and end, within the angular margin.
            return true;
        }

        /// <summary>
        /// This mirrors CounterClockWise with end as the lower bound. Example: start π/2, end −π/2,
        /// angle π. One upward turn gives start 5π/2 and end 3π/2. Since 3π/2 is not below π, the
        /// result is false.
        /// </summary>
        private bool ClockWise()
        {
            double startAngle = arc.StartAngle;
            double endAngle = arc.EndAngle;
            double angle = GetAngle();

            if (angle < endAngle - angleTolerance)
            {
                while (angle < endAngle - angleTolerance)
                {
                    startAngle -= 2 * Math.PI;
                    endAngle -= 2 * Math.PI;
                }

                if (angle < startAngle + angleTolerance)
                {
                    return true;
                }

                return false;
            }

            if (startAngle + angleTolerance < angle)
            {
                while (startAngle + angleTolerance < angle)
                {
                    startAngle += 2 * Math.PI;
                    endAngle += 2 * Math.PI;
                }

                if (endAngle - angleTolerance < angle)
                {
                    return true;
                }

                return false;
            }

            return true;
        }


        /// <summary>
        /// The angle of the vector from the arc's centre to the point, computed on a copy of the
        /// point.
        /// </summary>
        private double GetAngle()
        {
            return point.DeepCopy().Subtract(arc.Center).GetAngle();
        }
    }
}
