using System;
using PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums;

namespace PribeDex.Eyeshot_src.Geometry.Dimension2D
{
    /// <summary>
    /// A 2D outline vertex. For an arc vertex, Bulge is the tangent of a quarter of the arc's
    /// sweep to the next vertex; for a circle vertex it is the radius. Points are equal when their
    /// values are.
    /// </summary>
    public class Point
    {
        private const double Tolerance = 1e-6;

        public Point()
        {
        }

        public Point(double x, double y) : this(x, y, 0, PointType.Point)
        {
        }

        public Point(double x, double y, double bulge, PointType state)
        {
            X = x;
            Y = y;
            Bulge = bulge;
            State = state;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Bulge { get; set; }

        public PointType State { get; set; }

        /// <summary>
        /// Centre of the arc that runs from p1 to p2 with p1's bulge. Example: p1 (0,0), p2 (2,0)
        /// and bulge 1 (a half circle) give (1,0).
        /// </summary>
        public static Point CalculateCenter(Point p1, Point p2)
        {
            var factor = (1 - p1.Bulge * p1.Bulge) / (4 * p1.Bulge);
            return new Point((p1.X + p2.X) / 2 - factor * (p2.Y - p1.Y), (p1.Y + p2.Y) / 2 + factor * (p2.X - p1.X));
        }

        /// <summary>
        /// Sweep angle, in radians, of the arc that starts at the point: 4 atan(bulge).
        /// </summary>
        public static double CalculateAngle(Point point) => 4 * Math.Atan(point.Bulge);

        public bool AlmostEqual(Point other) => Math.Abs(X - other.X) < Tolerance && Math.Abs(Y - other.Y) < Tolerance;

        public Point Copy() => new Point(X, Y, Bulge, State);

        public override bool Equals(object obj) =>
            obj is Point other && X.Equals(other.X) && Y.Equals(other.Y) && Bulge.Equals(other.Bulge) && State == other.State;

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397);
    }
}
