using System;

namespace PribeDex.Eyeshot_src.LinearMath
{
    /// <summary>
    /// A three-dimensional vector.
    /// </summary>
    public struct Vector3
    {
        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        /// <summary>
        /// The vector scaled to length 1; a zero vector stays zero.
        /// </summary>
        public Vector3 Normalized
        {
            get
            {
                var length = Math.Sqrt(X * X + Y * Y + Z * Z);
                return length == 0 ? this : new Vector3(X / length, Y / length, Z / length);
            }
        }
    }
}
