/*
 * Builds a LineRay in two steps: Point, then Direction, which checks its input and builds at once.
 * A null point or direction is logged as fatal and thrown.
 */
using Common.Geometry.Builder.Line;
using Common.InversionOfControl.Base;

namespace Common.Geometry.Builder.LineRay
{
    internal sealed class LineRayBuilder : ILineRayBuilder
    {
        private Point2D point;
        private Point2D direction;

        public IDirection2DBuilder<Geometry.LineRay> Point(double x, double y)
        {
            return Point(new Point2D(x, y));
        }

        public IDirection2DBuilder<Geometry.LineRay> Point(Point2D inputPoint)
        {
            this.point = inputPoint;
            if (point == null)
            {
                IoC.Logger.Fatal("Point of line ray cannot be null.");
                throw new System.Exception("Point of line ray cannot be null.");
            }

            return this;
        }

        public Geometry.LineRay Direction(double x, double y)
        {
            return Direction(new Point2D(x, y));
        }

        public Geometry.LineRay Direction(Point2D inputDirection)
        {
            this.direction = inputDirection;
            if (direction == null)
            {
                IoC.Logger.Fatal("Direction cannot be null.");
                throw new System.Exception("Direction cannot be null.");
            }

            return this.Build();
        }

        private Geometry.LineRay Build()
        {
            // A direction that IsZero reports as zero with argument 12 is refused, since the ray
            // would have no way to run. Any other direction goes into the ray as given, without
            // scaling.
            if (!direction.IsZero(12))
            {
                return new Geometry.LineRay(this.point, this.direction);
            }

            IoC.Logger.Warn("Direction cannot be 0 in both directions.");
            throw new System.Exception("Direction cannot be 0 in both directions.");
        }
    }
}
