using System;

namespace Fluent.StruXML.Geometry
{
    /// <summary>
    /// A rotation matrix whose columns are the local x, y and z axes in global coordinates.
    /// </summary>
    public class Matrix3X3
    {
        private readonly double[,] m = new double[3, 3];

        /// <summary>
        /// The local z axis is x × y. Both axes are expected to be unit vectors at right angles.
        /// </summary>
        public Matrix3X3(Point3D localX, Point3D localY)
        {
            var localZ = localX.CrossProduct(localY);
            SetColumn(0, localX);
            SetColumn(1, localY);
            SetColumn(2, localZ);
        }

        private void SetColumn(int column, Point3D axis)
        {
            m[0, column] = axis.X;
            m[1, column] = axis.Y;
            m[2, column] = axis.Z;
        }

        /// <summary>
        /// The unit quaternion of the same rotation (Shepperd's method, which takes the largest
        /// diagonal term to stay accurate).
        /// </summary>
        public Quaternion ConvertTransformationMatrixToQuaternion()
        {
            var trace = m[0, 0] + m[1, 1] + m[2, 2];

            if (trace > 0)
            {
                var s = Math.Sqrt(trace + 1) * 2;
                return new Quaternion(s / 4, (m[2, 1] - m[1, 2]) / s, (m[0, 2] - m[2, 0]) / s, (m[1, 0] - m[0, 1]) / s);
            }

            if (m[0, 0] > m[1, 1] && m[0, 0] > m[2, 2])
            {
                var s = Math.Sqrt(1 + m[0, 0] - m[1, 1] - m[2, 2]) * 2;
                return new Quaternion((m[2, 1] - m[1, 2]) / s, s / 4, (m[0, 1] + m[1, 0]) / s, (m[0, 2] + m[2, 0]) / s);
            }

            if (m[1, 1] > m[2, 2])
            {
                var s = Math.Sqrt(1 + m[1, 1] - m[0, 0] - m[2, 2]) * 2;
                return new Quaternion((m[0, 2] - m[2, 0]) / s, (m[0, 1] + m[1, 0]) / s, s / 4, (m[1, 2] + m[2, 1]) / s);
            }

            var s2 = Math.Sqrt(1 + m[2, 2] - m[0, 0] - m[1, 1]) * 2;
            return new Quaternion((m[1, 0] - m[0, 1]) / s2, (m[0, 2] + m[2, 0]) / s2, (m[1, 2] + m[2, 1]) / s2, s2 / 4);
        }
    }
}
