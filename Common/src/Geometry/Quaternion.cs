using Common.FileManagement;
using Common.Math;

namespace Common.Geometry
{
    /// <summary>
    /// A rotation, stored as the unit quaternion w + xi + yj + zk. It turns the local x axis into
    /// the left vector, the local y axis into the up vector and the local z axis into the forward
    /// vector (left × up), the columns of <see cref="Matrix3X3"/>.
    /// </summary>
    public class Quaternion : ICloneable<Quaternion>
    {
        public double W { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Quaternion()
        {
            W = 1;
        }

        public Quaternion(double w, double x, double y, double z)
        {
            W = w;
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// The rotation whose local x axis is along leftVector and local y axis along upVector; both
        /// are scaled to unit length first.
        /// </summary>
        public Quaternion(Point3D leftVector, Point3D upVector)
        {
            var left = leftVector.DeepCopy().ConvertToUnitVector();
            var up = upVector.DeepCopy().ConvertToUnitVector();
            var forward = left.DeepCopy().CrossProduct(up).ConvertToUnitVector();
            var quaternion = new Matrix3X3(left, up, forward).ConvertTransformationMatrixToQuaternion();
            W = quaternion.W;
            X = quaternion.X;
            Y = quaternion.Y;
            Z = quaternion.Z;
        }

        /// <summary>
        /// Replaces this rotation by its inverse (the conjugate divided by the squared norm).
        /// </summary>
        public Quaternion Inverse()
        {
            var norm = W * W + X * X + Y * Y + Z * Z;
            W /= norm;
            X = -X / norm;
            Y = -Y / norm;
            Z = -Z / norm;
            return this;
        }

        /// <summary>
        /// A new point: the given one turned by this rotation (q p q*).
        /// </summary>
        public Point3D RotatedPoint3D(Point3D point)
        {
            var u = new Point3D(X, Y, Z);
            var t = u.DeepCopy().CrossProduct(point).Scale(2);
            return point.DeepCopy().Add(t.DeepCopy().Scale(W)).Add(u.CrossProduct(t));
        }

        public Point3D GetLeftVector()
        {
            return RotatedPoint3D(new Point3D(1, 0, 0));
        }

        public Point3D GetUpVector()
        {
            return RotatedPoint3D(new Point3D(0, 1, 0));
        }

        public Point3D GetForwardVector()
        {
            return RotatedPoint3D(new Point3D(0, 0, 1));
        }

        /// <summary>
        /// The rotation matrix, whose columns are the left, up and forward vectors.
        /// </summary>
        public Matrix3X3 GetRotationMatrix()
        {
            return new Matrix3X3(GetLeftVector(), GetUpVector(), GetForwardVector());
        }

        public Quaternion DeepCopy()
        {
            return new Quaternion(W, X, Y, Z);
        }

        public Quaternion ShallowCopy()
        {
            return (Quaternion)MemberwiseClone();
        }
    }
}
