// Stands in for devDept Eyeshot (devDept.Geometry): plain points, vectors, planes and transformations.
using System;

namespace devDept.Geometry
{
    public class Point2D
    {
        public Point2D(double x, double y) { X = x; Y = y; }

        public double X { get; set; }
        public double Y { get; set; }

        public static double Distance(Point2D a, Point2D b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }

    public class Point3D
    {
        public Point3D() { }
        public Point3D(double x, double y, double z = 0) { X = x; Y = y; Z = z; }

        public static Point3D Origin => new Point3D();

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public void TransformBy(Transformation transformation)
        {
            var p = transformation.Apply(X, Y, Z, true);
            X = p[0]; Y = p[1]; Z = p[2];
        }
    }

    public class Vector3D : Point3D
    {
        public Vector3D(double x, double y, double z) : base(x, y, z) { }

        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        /// <summary>Angle of the projection on XY, measured from X.</summary>
        public double AngleInXY => Math.Atan2(Y, X);

        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public void Negate() { X = -X; Y = -Y; Z = -Z; }

        public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);

        internal Vector3D Unit()
        {
            var l = Math.Sqrt(X * X + Y * Y + Z * Z);
            return l == 0 ? new Vector3D(X, Y, Z) : new Vector3D(X / l, Y / l, Z / l);
        }
    }

    public class Interval
    {
        public Interval(double t0, double t1) { this.t0 = t0; this.t1 = t1; }

        public double t0;
        public double t1;
    }

    public class IndexTriangle
    {
        /// <summary>
        /// IndexTriangle ignores its three vertex indices and keeps nothing, unlike Eyeshot's
        /// IndexTriangle, which stores them as V1, V2 and V3.
        /// </summary>
        public IndexTriangle(int v1, int v2, int v3) { }
    }

    /// <summary>A plane by its origin and its axes.</summary>
    public class Plane
    {
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = origin;
            AxisZ = normal.Unit();
            // Any axis perpendicular to the normal serves as X.
            var helper = Math.Abs(AxisZ.Z) < 0.9 ? Vector3D.AxisZ : Vector3D.AxisX;
            AxisX = Vector3D.Cross(helper, AxisZ).Unit();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = origin;
            AxisX = xAxis.Unit();
            AxisY = yAxis.Unit();
            AxisZ = Vector3D.Cross(AxisX, AxisY).Unit();
        }

        public static Plane XY => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY);
        public static Plane YZ => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);
        public static Plane ZX => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisX);

        public Point3D Origin { get; private set; }
        public Vector3D AxisX { get; private set; }
        public Vector3D AxisY { get; private set; }
        public Vector3D AxisZ { get; private set; }

        public void Translate(double dx, double dy, double dz) => Origin = new Point3D(Origin.X + dx, Origin.Y + dy, Origin.Z + dz);

        public void Rotate(double angle, Vector3D axis, Point3D center) => TransformBy(Transformation.Rotation(angle, axis, center));

        internal void TransformBy(Transformation transformation)
        {
            Origin.TransformBy(transformation);
            foreach (var v in new[] { AxisX, AxisY, AxisZ })
            {
                var p = transformation.Apply(v.X, v.Y, v.Z, false);
                v.X = p[0]; v.Y = p[1]; v.Z = p[2];
            }
        }

        /// <summary>The world point of the plane point (x, y).</summary>
        public Point3D PointAt(double x, double y) => new Point3D(
            Origin.X + AxisX.X * x + AxisY.X * y, Origin.Y + AxisX.Y * x + AxisY.Y * y, Origin.Z + AxisX.Z * x + AxisY.Z * y);
    }

    /// <summary>A 3 × 4 affine transformation.</summary>
    public class Transformation
    {
        private readonly double[,] m = new double[3, 4];

        private Transformation() { }

        /// <summary>Maps the world axes onto the given axes, placed at origin.</summary>
        public Transformation(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis)
        {
            var axes = new[] { xAxis, yAxis, zAxis };
            for (var c = 0; c < 3; c++)
            {
                m[0, c] = axes[c].X;
                m[1, c] = axes[c].Y;
                m[2, c] = axes[c].Z;
            }

            m[0, 3] = origin.X;
            m[1, 3] = origin.Y;
            m[2, 3] = origin.Z;
        }

        internal static Transformation Translation(double dx, double dy, double dz) =>
            new Transformation(new Point3D(dx, dy, dz), Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);

        /// <summary>Rotation by angle (radians) about axis through center (Rodrigues).</summary>
        internal static Transformation Rotation(double angle, Vector3D axis, Point3D center)
        {
            var u = axis.Unit();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new Transformation();
            var rot = new[,]
            {
                { t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y },
                { t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X },
                { t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c }
            };
            var cp = new[] { center.X, center.Y, center.Z };
            for (var i = 0; i < 3; i++)
            {
                r.m[i, 3] = cp[i];
                for (var j = 0; j < 3; j++)
                {
                    r.m[i, j] = rot[i, j];
                    r.m[i, 3] -= rot[i, j] * cp[j];
                }
            }

            return r;
        }

        internal double[] Apply(double x, double y, double z, bool isPoint)
        {
            var w = isPoint ? 1 : 0;
            var result = new double[3];
            for (var i = 0; i < 3; i++)
                result[i] = m[i, 0] * x + m[i, 1] * y + m[i, 2] * z + m[i, 3] * w;
            return result;
        }
    }
}
