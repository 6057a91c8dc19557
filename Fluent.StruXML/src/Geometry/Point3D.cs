using System;

namespace Fluent.StruXML.Geometry
{
    /// <summary>
    /// A point or vector in global space. The operations change this point and return it.
    /// </summary>
    public class Point3D
    {
        public Point3D()
        {
        }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public Point3D Scale(double factor)
        {
            X *= factor;
            Y *= factor;
            Z *= factor;
            return this;
        }

        public double GetLength()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        /// Scales to length 1; a zero vector stays zero.
        /// </summary>
        public Point3D ConvertToUnitVector()
        {
            var length = GetLength();
            return length > 0 ? Scale(1 / length) : this;
        }

        public Point3D CrossProduct(Point3D other)
        {
            return new Point3D(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
        }

        /// <summary>
        /// Rotates this local point by the quaternion and moves it by the placement.
        /// </summary>
        public Point3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            var rotated = quaternion.Rotate(this);
            return new Point3D(rotated.X + placement.X, rotated.Y + placement.Y, rotated.Z + placement.Z);
        }
    }
}
