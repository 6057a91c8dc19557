using System.Globalization;
using Common.FileManagement;
using Common.InversionOfControl;

namespace Common.Geometry
{
    /// <summary>
    /// A point or vector in space. It is a <see cref="Point2D"/> with a Z, so it can stand where a
    /// 2D point is asked for; there the 2D members (without Z) are the ones called. The in-place
    /// operations change this instance and return it, like those of <see cref="Point2D"/>.
    /// </summary>
    public class Point3D : Point2D, IFloatingEquatable<Point3D>, ICloneable<Point3D>
    {
        public double Z { get; set; }

        public Point3D()
        {
        }

        public Point3D(double x, double y, double z) : base(x, y)
        {
            Z = z;
        }

        /// <summary>
        /// Copies the point; a 2D point gets z = 0.
        /// </summary>
        public Point3D(Point2D point) : this(point.X, point.Y, (point as Point3D)?.Z ?? 0)
        {
        }

        /// <summary>
        /// The vector from start to end.
        /// </summary>
        public Point3D(Point3D start, Point3D end) : this(end.X - start.X, end.Y - start.Y, end.Z - start.Z)
        {
        }

        public Point3D Add(Point3D point)
        {
            X += point.X;
            Y += point.Y;
            Z += point.Z;
            return this;
        }

        public Point3D Subtract(Point3D point)
        {
            X -= point.X;
            Y -= point.Y;
            Z -= point.Z;
            return this;
        }

        public new Point3D Scale(double scale)
        {
            base.Scale(scale);
            Z *= scale;
            return this;
        }

        public new Point3D Round(int decimals)
        {
            base.Round(decimals);
            Z = System.Math.Round(Z, decimals);
            return this;
        }

        public Point3D MinimumSize(Point3D point)
        {
            base.MinimumSize(point);
            Z = System.Math.Min(Z, point.Z);
            return this;
        }

        public Point3D MaximumSize(Point3D point)
        {
            base.MaximumSize(point);
            Z = System.Math.Max(Z, point.Z);
            return this;
        }

        public double DotProduct(Point3D point)
        {
            return X * point.X + Y * point.Y + Z * point.Z;
        }

        /// <summary>
        /// Replaces this vector by this × point.
        /// </summary>
        public Point3D CrossProduct(Point3D point)
        {
            var x = Y * point.Z - Z * point.Y;
            var y = Z * point.X - X * point.Z;
            var z = X * point.Y - Y * point.X;
            X = x;
            Y = y;
            Z = z;
            return this;
        }

        public new double GetLength()
        {
            return System.Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        public double LengthToPoint(Point3D point)
        {
            return new Point3D(this, point).GetLength();
        }

        /// <summary>
        /// The distance from point to the line through this point and linePoint.
        /// </summary>
        public double DistanceFromPointToLine(Point3D linePoint, Point3D point)
        {
            var direction = new Point3D(this, linePoint).ConvertToUnitVector();
            return new Point3D(this, point).CrossProduct(direction).GetLength();
        }

        /// <summary>
        /// Sets the coordinates whose size is below the limit to zero.
        /// </summary>
        public Point3D SmallValuesToZero(double limit)
        {
            if (System.Math.Abs(X) < limit) X = 0;
            if (System.Math.Abs(Y) < limit) Y = 0;
            if (System.Math.Abs(Z) < limit) Z = 0;
            return this;
        }

        /// <summary>
        /// Per axis, the size of other relative to this, so 0.1 means other is ten percent of this;
        /// an axis where this is zero gives 0. Returns a new point.
        /// </summary>
        public Point3D PercentDifference(Point3D other)
        {
            return new Point3D(PercentDifference(X, other.X), PercentDifference(Y, other.Y), PercentDifference(Z, other.Z));
        }

        private static double PercentDifference(double value, double other)
        {
            return value == 0 ? 0 : System.Math.Abs(other / value);
        }

        public new Point3D ConvertToUnitVector()
        {
            return Scale(1 / GetLength());
        }

        /// <summary>
        /// The angle between the two vectors in radians, in [0, π].
        /// </summary>
        public double AngleBetweenVectors(Point3D point)
        {
            var cosine = DotProduct(point) / (GetLength() * point.GetLength());
            return System.Math.Acos(System.Math.Max(-1, System.Math.Min(1, cosine)));
        }

        /// <summary>
        /// Parallel or antiparallel: the cross product of the two unit vectors is within the
        /// tolerance. A zero vector counts as parallel to any vector.
        /// </summary>
        public bool IsParallel(Point3D direction, double tolerance)
        {
            var length = GetLength() * direction.GetLength();
            return length < tolerance || DeepCopy().CrossProduct(direction).GetLength() / length < tolerance;
        }

        public bool IsParallel(Point3D direction, int decimalTolerance = 6)
        {
            return IsParallel(direction, System.Math.Pow(10, -decimalTolerance));
        }

        public bool IsPerpendicular(Point3D direction, int decimalTolerance = 6)
        {
            return System.Math.Abs(DotProduct(direction) / (GetLength() * direction.GetLength())) < System.Math.Pow(10, -decimalTolerance);
        }

        public new bool IsZero(int decimalTolerance = 6)
        {
            return GetLength() < System.Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// Turns this point about the origin by the quaternion.
        /// </summary>
        public new Point3D Rotate(Quaternion quaternion)
        {
            var rotated = quaternion.RotatedPoint3D(this);
            X = rotated.X;
            Y = rotated.Y;
            Z = rotated.Z;
            return this;
        }

        public Point3D TransformPoint(Quaternion quaternion)
        {
            return Rotate(quaternion);
        }

        /// <summary>
        /// Places this local point in the global system: rotated, then moved by placement. Returns
        /// a new point.
        /// </summary>
        public new Point3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            return DeepCopy().Rotate(quaternion).Add(placement);
        }

        /// <summary>
        /// The inverse of <see cref="TransformLocalToGlobal"/>, giving the point in the local plane
        /// (its local z is dropped). Returns a new point.
        /// </summary>
        public Point2D TransformGlobalToLocal(Quaternion quaternion, Point3D placement)
        {
            return DeepCopy().Subtract(placement).TransformToPoint2D(quaternion);
        }

        /// <summary>
        /// The point in the plane axes of the quaternion (rotated back, local z dropped). Returns a
        /// new point.
        /// </summary>
        public Point2D TransformToPoint2D(Quaternion quaternion)
        {
            var local = DeepCopy().Rotate(quaternion.DeepCopy().Inverse());
            return new Point2D(local.X, local.Y);
        }

        public bool Equals(Point3D other)
        {
            return base.Equals(other) && Z == other.Z;
        }

        public bool Equals(Point3D other, int decimalTolerance)
        {
            return Equals(other, System.Math.Pow(10, -decimalTolerance));
        }

        public bool Equals(Point3D other, double tolerance)
        {
            return base.Equals(other, tolerance) && System.Math.Abs(Z - other.Z) <= tolerance;
        }

        public override bool Equals(object obj)
        {
            return obj is Point3D point && Equals(point);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (base.GetHashCode() * 397) ^ Z.GetHashCode();
            }
        }

        public new Point3D DeepCopy()
        {
            return new Point3D(X, Y, Z);
        }

        public new Point3D ShallowCopy()
        {
            return (Point3D)MemberwiseClone();
        }

        public new string GetStringMessage()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "new {0}({1}, {2}, {3})", nameof(Point3D), X, Y, Z);
        }
    }
}
