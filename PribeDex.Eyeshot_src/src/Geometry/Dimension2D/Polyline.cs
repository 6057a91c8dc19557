using System.Collections;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using PribeDex.Eyeshot_src.ExtensionMethods;
using PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums;
using PribeDex.Eyeshot_src.LinearMath;
using Plane = devDept.Geometry.Plane;

namespace PribeDex.Eyeshot_src.Geometry.Dimension2D
{
    /// <summary>
    /// A 2D outline of vertices. Points are copied in, so a polyline never shares a vertex with
    /// the caller or with another polyline.
    /// </summary>
    public class Polyline : IEnumerable<Point>
    {
        public Polyline()
        {
            Points = new List<Point>();
        }

        public Polyline(int capacity)
        {
            Points = new List<Point>(capacity);
        }

        public Polyline(IEnumerable<Point> points) : this()
        {
            Add(points);
        }

        public List<Point> Points { get; }

        public int Count => Points.Count;

        public void Add(Point point) => Points.Add(point.Copy());

        public void Add(IEnumerable<Point> points) => Points.AddRange(points.Select(point => point.Copy()));

        public void Clear() => Points.Clear();

        public void Translate(double dx, double dy)
        {
            foreach (var point in Points)
            {
                point.X += dx;
                point.Y += dy;
            }
        }

        public void Translate(Vector2 offset) => Translate(offset.X, offset.Y);

        /// <summary>
        /// Moves the outline so that the given corner of its bounding box lies at the origin, and
        /// returns the offset applied. Example: points (-300,0) to (0,600) aligned bottom-left move
        /// by (300,0).
        /// </summary>
        public Vector2 Align(Alignment alignment)
        {
            if (Count == 0)
            {
                return new Vector2();
            }

            double minX = Points.Min(p => p.X), maxX = Points.Max(p => p.X);
            double minY = Points.Min(p => p.Y), maxY = Points.Max(p => p.Y);
            double x, y;

            switch (alignment)
            {
                case Alignment.BottomCenter: x = (minX + maxX) / 2; y = minY; break;
                case Alignment.BottomRight: x = maxX; y = minY; break;
                case Alignment.TopLeft: x = minX; y = maxY; break;
                case Alignment.TopCenter: x = (minX + maxX) / 2; y = maxY; break;
                case Alignment.TopRight: x = maxX; y = maxY; break;
                case Alignment.CenterLeft: x = minX; y = (minY + maxY) / 2; break;
                case Alignment.Center: x = (minX + maxX) / 2; y = (minY + maxY) / 2; break;
                case Alignment.CenterRight: x = maxX; y = (minY + maxY) / 2; break;
                default: x = minX; y = minY; break;
            }

            var offset = new Vector2(-x, -y);
            Translate(offset);
            return offset;
        }

        /// <summary>
        /// The outline as a closed curve on the plane: one line or arc per edge, and a circle for a
        /// single circle vertex (its Bulge is the radius).
        /// </summary>
        public CompositeCurve ToCurve(Plane plane)
        {
            var curves = new List<ICurve>();

            if (Count == 1 && Points[0].State == PointType.Circle)
            {
                curves.Add(new Circle(plane, plane.PointAt(Points[0].X, Points[0].Y), Points[0].Bulge));
                return new CompositeCurve(curves);
            }

            for (var i = 0; i < Count; i++)
            {
                var next = Points[(i + 1) % Count];
                if (!Points[i].AlmostEqual(next))
                {
                    curves.Add(Points[i].ToICurve(next, plane));
                }
            }

            return new CompositeCurve(curves.Where(curve => curve != null));
        }

        /// <summary>
        /// The outline extruded along the plane's normal by depth.
        /// </summary>
        public Solid ToSolid(Plane plane, double depth, int slices = 12) =>
            new Region(ToCurve(plane)).ExtrudeAsSolid(plane.AxisZ * depth, 0.5);

        public IEnumerator<Point> GetEnumerator() => Points.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
