using System;

namespace Fluent.StruXML.Geometry
{
    /// <summary>
    /// A point or vector in a shell's local plane. The operations change this point and return it,
    /// so calls can be chained; DeepCopy first to keep the original.
    /// </summary>
    public class Point2D : IAddSubtractPoint<Point2D, Point2D>, ICloneable<Point2D>
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point2D(Point2D point) : this(point.X, point.Y)
        {
        }

        /// <summary>
        /// The vector from start to end.
        /// </summary>
        public Point2D(Point2D start, Point2D end) : this(end.X - start.X, end.Y - start.Y)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public Point2D Add(Point2D point)
        {
            return Add(point.X, point.Y);
        }

        public Point2D Add(double x, double y)
        {
            X += x;
            Y += y;
            return this;
        }

        public Point2D Subtract(Point2D point)
        {
            return Add(-point.X, -point.Y);
        }

        public Point2D Scale(double factor)
        {
            X *= factor;
            Y *= factor;
            return this;
        }

        public Point2D Abs()
        {
            X = Math.Abs(X);
            Y = Math.Abs(Y);
            return this;
        }

        public Point2D SwapXY()
        {
            var x = X;
            X = Y;
            Y = x;
            return this;
        }

        public double GetLength()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        /// <summary>
        /// Scales to length 1; a zero vector stays zero.
        /// </summary>
        public Point2D ConvertToUnitVector()
        {
            var length = GetLength();
            return length > 0 ? Scale(1 / length) : this;
        }

        /// <summary>
        /// The global point of this local point: rotated by the shell's rotation, then moved by its
        /// placement.
        /// </summary>
        public Point3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            return new Point3D(X, Y, 0).TransformLocalToGlobal(quaternion, placement);
        }

        public Point2D DeepCopy()
        {
            return new Point2D(X, Y);
        }

        public Point2D ShallowCopy()
        {
            return (Point2D)MemberwiseClone();
        }
    }
}
