/*
 * Builds an Arc2D through a chain of calls: Center, Radius, a rotation direction, StartAngle, and
 * then EndAngle, which triggers the build. Each step stores its value in the fields and returns
 * the same instance, so one builder serves one chain. Build turns the direction and the two angles
 * into a sweep length. It then rewrites the start into [-π, π] and derives the end from it by that
 * sweep.
 */
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;
using System;

namespace Common.Geometry.Builder.Arc
{
    using Math = System.Math;
    internal sealed class ArcBuilder : IArcBuilder
    {
        private Point2D arcCenter = null;

        private double arcRadius = 0;

        private double arcStartAngle = 0;

        private double arcEndAngle = 0;

        /// <summary>
        /// directionSet stays false unless Clockwise or CounterClockwise was called. Build only
        /// validates and rewrites the angles from the sweep when it is true.
        /// </summary>
        private bool directionSet = false;

        private bool isClockWise = false;

        public IRadiusBuilder<IArcRotationBuilder> Center(double x, double y)
        {
            return Center(new Point2D(x, y));
        }

        public IRadiusBuilder<IArcRotationBuilder> Center(Point2D center)
        {
            this.arcCenter = center;
            if (center == null)
            {
                IoC.Logger.Fatal("Center of the arc cannot be null.");
                throw new System.Exception("Center of the arc cannot be null.");
            }

            return this;
        }

        public IArcRotationBuilder Radius(double radius)
        {
            if (radius <= 0)
            {
                IoC.Logger.Fatal("Arc radius have to be larger than 0.");
                throw new System.Exception("Arc radius have to be larger than 0.");
            }

            this.arcRadius = radius;
            return this;
        }

        public IStartAngleBuilder Clockwise()
        {
            this.directionSet = true;
            this.isClockWise = true;
            return this;
        }

        public IStartAngleBuilder CounterClockwise()
        {
            this.directionSet = true;
            this.isClockWise = false;
            return this;
        }

        public IEndAngleBuilder StartAngle(double startAngle)
        {
            this.arcStartAngle = startAngle;
            return this;
        }

        public Arc2D EndAngle(double endAngle)
        {
            this.arcEndAngle = endAngle;
            return Build();
        }

        private Arc2D Build()
        {
            if (directionSet)
            {
                // The raw difference between the angles is checked first: 0 and anything above 2π
                // are rejected, so a sweep of exactly 2π still passes.
                var length = Math.Abs(this.arcEndAngle - this.arcStartAngle);

                if (length <= 0)
                {
                    IoC.Logger.Fatal("Length of arc angle have to be larger than 0.");
                    throw new System.Exception("Length of arc angle have to be larger than 0.");
                }

                if (Math.PI * 2 < length)
                {
                    IoC.Logger.Fatal("Length of arc angle cannot be larger than 2PI");
                    throw new System.Exception("Length of arc angle cannot be larger than 2PI");
                }

                // A clockwise arc whose end is numerically above its start, or a counter-clockwise
                // arc whose end is below its start, takes the other way around. For example, a
                // clockwise arc with start 0 and end π/2 gives a 3π/2 sweep.
                if (isClockWise ? this.arcStartAngle < this.arcEndAngle : this.arcEndAngle < this.arcStartAngle)
                {
                    length = Math.PI * 2 - length;
                }

                // The start is brought into [-π, π]. The end is then rebuilt from it by adding the
                // sweep for counter-clockwise or subtracting it for clockwise. For example,
                // counter-clockwise from 4 to 5 gives sweep 1, start about -2.283 and end about
                // -1.283.
                this.arcStartAngle = GetAtan2Angle(this.arcStartAngle);
                this.arcEndAngle = this.arcStartAngle;

                if (!isClockWise)
                {
                    this.arcEndAngle += length;
                }
                else
                {
                    this.arcEndAngle -= length;
                }
            }

            // After normalization a clockwise end can fall as low as -3π, so when either angle is
            // below -2π both move up one turn. For example, clockwise from -3 to -1 gives a sweep
            // of about 4.283 and an end of about -7.283. The shift then gives a start of about
            // 3.283 and an end of about -1.0.
            if (Math.Min(this.arcStartAngle, this.arcEndAngle) < -Math.PI * 2)
            {
                this.arcStartAngle = this.arcStartAngle + Math.PI * 2;
                this.arcEndAngle = this.arcEndAngle + Math.PI * 2;
            }

            return new Arc2D(this.arcCenter, this.arcRadius, this.arcStartAngle, this.arcEndAngle);
        }

        /// <summary>
        /// Adds or subtracts whole turns until the angle lies in [-π, π]. π and -π themselves are
        /// left as they are, and 4 becomes about -2.283.
        /// </summary>
        private static double GetAtan2Angle(double angle)
        {
            while (angle < -Math.PI)
            {
                angle += Math.PI * 2;
            }

            while (Math.PI < angle)
            {
                angle -= Math.PI * 2;
            }

            return angle;
        }
    }
}
