using System;

namespace PribeDex.Eyeshot_src.LinearMath
{
    /// <summary>
    /// A two-dimensional vector.
    /// </summary>
    public struct Vector2
    {
        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Length => Math.Sqrt(X * X + Y * Y);

        /// <summary>
        /// The vector scaled to length 1; a zero vector stays zero.
        /// </summary>
        public Vector2 Normalized => Length == 0 ? this : this * (1 / Length);

        public static double Distance(Vector2 a, Vector2 b) => (b - a).Length;

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);

        public static Vector2 operator *(Vector2 v, double s) => new Vector2(v.X * s, v.Y * s);
    }
}
