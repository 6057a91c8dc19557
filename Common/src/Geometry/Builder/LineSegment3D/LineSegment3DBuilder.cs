/*
 * Builds a LineSegment3D from two 3D points, given in order as Point1 then Point2, where Point2
 * stores its point and builds at once. A null point is logged as fatal and thrown in both steps.
 */
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;

namespace Common.Geometry.Builder.LineSegment3D
{
    internal sealed class LineSegment3DBuilder : ILineSegment3DBuilder
    {
        private Point3D point1;
        private Point3D point2;

        public IPoint23DBuilder Point1(double x, double y, double z)
        {
            // Coordinates are wrapped in a new Point3D and go through the same null check.
            return this.Point1(new Point3D(x, y, z));
        }

        public IPoint23DBuilder Point1(Point3D point)
        {
            this.point1 = point;
            if (point == null)
            {
                IoC.Logger.Fatal("Point of line segment cannot be null.");
                throw new System.Exception("Point of line segment cannot be null.");
            }

            return this;
        }

        public Geometry.LineSegment3D Point2(double x, double y, double z)
        {
            return this.Point2(new Point3D(x, y, z));
        }

        public Geometry.LineSegment3D Point2(Point3D point)
        {
            this.point2 = point;
            if (point == null)
            {
                IoC.Logger.Fatal("Point of line segment cannot be null.");
                throw new System.Exception("Point of line segment cannot be null.");
            }

            return Build();
        }

        private Geometry.LineSegment3D Build()
        {
            // The points are compared through Equals with argument 14. Points that match are
            // logged as a warning and rejected, so every segment built here has two ends that this
            // comparison tells apart.
            if (!this.point1.Equals(this.point2, 14))
            {
                return new Geometry.LineSegment3D(this.point1, this.point2);
            }

            IoC.Logger.Warn("A line segment cannot consist of two equal points");
            throw new System.Exception("A line segment cannot consist of two equal points");
        }
    }
}
