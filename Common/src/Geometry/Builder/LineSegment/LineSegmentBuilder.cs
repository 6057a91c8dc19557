/*
 * Builds a LineSegment2D from two points given in order, Point1 then Point2, where Point2 checks
 * its point and builds at once.
 */
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;

namespace Common.Geometry.Builder.LineSegment
{
    internal sealed class LineSegmentBuilder : ILineSegmentBuilder
    {
        private Point2D point1;
        private Point2D point2;

        public IPoint2Builder Point1(double x, double y)
        {
            return Point1(new Point2D(x, y));
        }

        public IPoint2Builder Point1(Point2D point)
        {
            this.point1 = point;
            if (point == null)
            {
                IoC.Logger.Fatal("Point of line segment cannot be null.");
                throw new System.Exception("Point of line segment cannot be null.");
            }

            return this;
        }

        public LineSegment2D Point2(double x, double y)
        {
            return Point2(new Point2D(x, y));
        }

        public LineSegment2D Point2(Point2D point)
        {
            // A null point is logged as fatal and thrown in both steps, before Build is reached.
            this.point2 = point;
            if (point == null)
            {
                IoC.Logger.Fatal("Point of line segment cannot be null.");
                throw new System.Exception("Point of line segment cannot be null.");
            }

            return Build();
        }

        private LineSegment2D Build()
        {
            // Equals is called here without a tolerance argument, unlike the 3D builder. Equal
            // points are logged as a warning and rejected because they span no segment.
            if (!this.point1.Equals(this.point2))
            {
                return new LineSegment2D(this.point1, this.point2, true);
            }

            IoC.Logger.Warn("A line segment cannot consist of two equal points");
            throw new System.Exception("A line segment cannot consist of two equal points");
        }
    }
}
