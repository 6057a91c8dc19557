using System;
using System.Globalization;
using Common.FileManagement;
using Common.Interfaces;
using Common.InversionOfControl;

namespace Common.Geometry
{
    /// <summary>
    /// A point or vector in the plane. Add, Subtract, Scale, Round, Rotate and the other in-place
    /// operations change this instance and return it, so copy first (DeepCopy) to keep the
    /// original. Equals(Point2D) is exact; the overloads with a tolerance compare each coordinate.
    /// </summary>
    public class Point2D : IFloatingEquatable<Point2D>, ICloneable<Point2D>, IStringConverter
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2D()
        {
        }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Copies X and Y only, also from a <see cref="Point3D"/>.
        /// </summary>
        public Point2D(Point2D point) : this(point.X, point.Y)
        {
        }

        /// <summary>
        /// The vector from start to end.
        /// </summary>
        public Point2D(Point2D start, Point2D end) : this(end.X - start.X, end.Y - start.Y)
        {
        }

        public Point2D Add(Point2D point)
        {
            X += point.X;
            Y += point.Y;
            return this;
        }

        public Point2D Add(double offsetX, double offsetY = 0)
        {
            X += offsetX;
            Y += offsetY;
            return this;
        }

        public Point2D Subtract(Point2D point)
        {
            X -= point.X;
            Y -= point.Y;
            return this;
        }

        public Point2D Subtract(double x, double y)
        {
            X -= x;
            Y -= y;
            return this;
        }

        public Point2D Scale(double scale)
        {
            X *= scale;
            Y *= scale;
            return this;
        }

        public Point2D Round(int decimals)
        {
            X = System.Math.Round(X, decimals);
            Y = System.Math.Round(Y, decimals);
            return this;
        }

        /// <summary>
        /// Keeps the smaller value of each coordinate.
        /// </summary>
        public Point2D MinimumSize(Point2D point)
        {
            X = System.Math.Min(X, point.X);
            Y = System.Math.Min(Y, point.Y);
            return this;
        }

        /// <summary>
        /// Keeps the larger value of each coordinate.
        /// </summary>
        public Point2D MaximumSize(Point2D point)
        {
            X = System.Math.Max(X, point.X);
            Y = System.Math.Max(Y, point.Y);
            return this;
        }

        public Point2D MaximumSize(double x, double y)
        {
            return MaximumSize(new Point2D(x, y));
        }

        public double DotProduct(Point2D point)
        {
            return X * point.X + Y * point.Y;
        }

        /// <summary>
        /// The z component of this × point: positive when point lies counterclockwise of this.
        /// </summary>
        public double Determinant(Point2D point)
        {
            return X * point.Y - Y * point.X;
        }

        public double GetLength()
        {
            return System.Math.Sqrt(X * X + Y * Y);
        }

        public double DistanceToPoint(Point2D point)
        {
            return new Point2D(this, point).GetLength();
        }

        public Point2D ConvertToUnitVector()
        {
            return Scale(1 / GetLength());
        }

        /// <summary>
        /// Turns this vector a quarter turn clockwise: (x, y) becomes (y, -x).
        /// </summary>
        public Point2D GetPerpendicularClockwise()
        {
            var x = X;
            X = Y;
            Y = -x;
            return this;
        }

        /// <summary>
        /// Turns this vector a quarter turn counterclockwise: (x, y) becomes (-y, x).
        /// </summary>
        public Point2D GetPerpendicularCounterClockwise()
        {
            var x = X;
            X = -Y;
            Y = x;
            return this;
        }

        /// <summary>
        /// Turns this point counterclockwise about the origin by the angle in radians.
        /// </summary>
        public Point2D Rotate(double angle)
        {
            var x = X;
            X = x * System.Math.Cos(angle) - Y * System.Math.Sin(angle);
            Y = x * System.Math.Sin(angle) + Y * System.Math.Cos(angle);
            return this;
        }

        /// <summary>
        /// Turns the point about the origin by the quaternion: a 3D point turns in place, a 2D
        /// point is taken as (x, y, 0) and gives a new 3D point.
        /// </summary>
        public Point3D Rotate(Quaternion quaternion)
        {
            return this is Point3D point ? point.Rotate(quaternion) : new Point3D(X, Y, 0).Rotate(quaternion);
        }

        public Point2D SwapXY()
        {
            var x = X;
            X = Y;
            Y = x;
            return this;
        }

        /// <summary>
        /// The angle from the positive x axis in radians, in (-π, π].
        /// </summary>
        public double GetAngle()
        {
            return System.Math.Atan2(Y, X);
        }

        /// <summary>
        /// Parallel or antiparallel: the cross product of the two unit vectors is within the
        /// tolerance. A zero vector counts as parallel to any vector.
        /// </summary>
        public bool IsParallel(Point2D direction, double tolerance)
        {
            var length = GetLength() * direction.GetLength();
            return length < tolerance || System.Math.Abs(Determinant(direction) / length) < tolerance;
        }

        public bool IsParallel(Point2D direction, int decimalTolerance = 6)
        {
            return IsParallel(direction, System.Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// True when the vector lies along the given axis: the other coordinate is zero.
        /// </summary>
        public bool IsOneDirection(Direction2D direction, int decimalTolerance = 6)
        {
            var other = direction == Direction2D.AlongX ? Y : X;
            return System.Math.Abs(other) < System.Math.Pow(10, -decimalTolerance);
        }

        public Point2D Abs()
        {
            X = System.Math.Abs(X);
            Y = System.Math.Abs(Y);
            return this;
        }

        public bool IsZero(int decimalTolerance = 6)
        {
            return GetLength() < System.Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// True when the vector points along an axis, i.e. one of its coordinates is zero.
        /// </summary>
        public bool IsOneDirection(int decimalTolerance = 6)
        {
            var tolerance = System.Math.Pow(10, -decimalTolerance);
            return System.Math.Abs(X) < tolerance || System.Math.Abs(Y) < tolerance;
        }

        /// <summary>
        /// True when either coordinate is zero, so a direction lies along an axis.
        /// </summary>
        public bool IsAnyZero(int decimalTolerance = 6)
        {
            return IsOneDirection(decimalTolerance);
        }

        /// <summary>
        /// Places this local point (z = 0) in the global system: rotated, then moved by placement.
        /// Returns a new point.
        /// </summary>
        public Point3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            return new Point3D(X, Y, 0).Rotate(quaternion).Add(placement);
        }

        public bool Equals(Point2D other)
        {
            return !(other is null) && X == other.X && Y == other.Y;
        }

        public bool Equals(Point2D other, int decimalTolerance)
        {
            return Equals(other, System.Math.Pow(10, -decimalTolerance));
        }

        public bool Equals(Point2D other, double tolerance)
        {
            return !(other is null) && System.Math.Abs(X - other.X) <= tolerance && System.Math.Abs(Y - other.Y) <= tolerance;
        }

        public override bool Equals(object obj)
        {
            return obj is Point2D point && obj.GetType() == GetType() && Equals(point);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (X.GetHashCode() * 397) ^ Y.GetHashCode();
            }
        }

        public Point2D DeepCopy()
        {
            return new Point2D(X, Y);
        }

        public Point2D ShallowCopy()
        {
            return (Point2D)MemberwiseClone();
        }

        public string GetStringMessage()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", X, Y);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "new {0}({1}, {2})", nameof(Point2D), X, Y);
        }
    }
}
