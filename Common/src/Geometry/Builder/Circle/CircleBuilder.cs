/*
 * Builds a Circle2D in two steps: Center stores the center and returns this builder, and Radius
 * checks the radius, stores it and builds at once.
 */
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;
using System;

namespace Common.Geometry.Builder.Circle
{
    internal sealed class CircleBuilder : ICircleBuilder
    {
        private Point2D circleCenter;
        private double circleRadius;

        public IRadiusBuilder<Circle2D> Center(double x, double y)
        {
            return Center(new Point2D(x, y));
        }

        public IRadiusBuilder<Circle2D> Center(Point2D center)
        {
            this.circleCenter = center;
            if (center == null)
            {
                IoC.Logger.Fatal("Center of the arc cannot be null.");
                throw new System.Exception("Center of the arc cannot be null.");
            }

            return this;
        }

        public Circle2D Radius(double radius)
        {
            // A radius of zero or below is logged as fatal and rejected with an exception, so
            // every circle built here has a positive radius.
            if (radius <= 0)
            {
                IoC.Logger.Fatal("Arc radius have to be larger than 0.");
                throw new System.Exception("Arc radius have to be larger than 0.");
            }

            this.circleRadius = radius;
            return this.Build();
        }

        private Circle2D Build()
        {
            // The center is passed on as the same object given to Center, not a copy.
            return new Circle2D(this.circleCenter, this.circleRadius);
        }
    }
}
