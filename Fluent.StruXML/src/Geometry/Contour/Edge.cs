/*
 * Holds one contour edge in local 2D coordinates and derives geometry from it. A line keeps its
 * points in Points. An arc or circle keeps only its center at Points[0] plus Radius, and an arc
 * adds StartAngle and EndAngle in radians, measured through Math.Cos and Math.Sin from the local
 * x-axis. The bounding box, length, end point and midpoint queries each switch on EdgeType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fluent.StruXML.Geometry.Contour
{
    public class Edge
    {
        public Edge()
        {
            Points = new List<Point2D>();
        }

        public Guid FEMGuid { get; set; }

        public EdgeType EdgeType { get; set; }

        public List<Point2D> Points { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public bool IsStartPointJoined { get; set; }
        public bool IsEndPointJoined { get; set; }

        /// <summary>
        /// Guid.Empty means no connection; see IsEdgeConnection.
        /// </summary>
        public Guid EdgeConnectionType { get; set; }

        public bool MovingLocal { get; set; }

        /// <summary>
        /// Upper-right corner of the edge's axis-aligned bounding box in local coordinates; an
        /// unknown type gives (0, 0).
        /// </summary>
        public Point2D GetMaximumSizesXY()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return GetLineMaximumSizesXY();
                case EdgeType.Circle:
                    return GetCircleMaximumSizesXY();
                case EdgeType.Arc:
                    return GetArcMaximumSizesXY();
                default:
                    return new Point2D(0, 0);
            }
        }

        /// <summary>
        /// Lower-left corner of the edge's axis-aligned bounding box; an unknown type gives (0, 0).
        /// </summary>
        public Point2D GetMinimumSizesXY()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return GetLineMinimumSizesXY();
                case EdgeType.Circle:
                    return GetCircleMinimumSizesXY();
                case EdgeType.Arc:
                    return GetArcMinimumSizesXY();
                default:
                    return new Point2D(0, 0);
            }
        }

        /// <summary>
        /// Takes the largest X and the largest Y over all points, each independently. With no
        /// points the result is (double.MinValue, double.MinValue).
        /// </summary>
        private Point2D GetLineMaximumSizesXY()
        {
            var x = double.MinValue;
            var y = double.MinValue;

            foreach (var edgePoint in Points)
            {
                x = Math.Max(x, edgePoint.X);
                y = Math.Max(y, edgePoint.Y);
            }

            return new Point2D(x, y);
        }

        /// <summary>
        /// Center plus radius on both axes, e.g. center (2, 3) with radius 1 gives (3, 4). First
        /// throws if Points is empty.
        /// </summary>
        private Point2D GetCircleMaximumSizesXY()
        {
            var x = Radius + Points.First().X;
            var y = Radius + Points.First().Y;

            return new Point2D(x, y);
        }

        /// <summary>
        /// Takes the largest offsets among the arc ends and any quarter-turn extremes the arc
        /// passes, then shifts them by the center. Example: center (0, 0), radius 1 and angles 0 to
        /// pi/2 give corners (1, 0), (0, 1) and a 90-degree corner of about (0, 1), so the result
        /// is (1, 1).
        /// </summary>
        private Point2D GetArcMaximumSizesXY()
        {
            var corners = GetArcCorners();

            var maxPoint = new Point2D(corners.Max(x => x.X), corners.Max(x => x.Y));
            // The result of Add is ignored and arcCenter itself is returned, so this relies on Add
            // changing arcCenter; working on a copy keeps Points[0] intact.
            var arcCenter = new Point2D(Points.First());
            arcCenter.Add(maxPoint);

            return arcCenter;
        }

        /// <summary>
        /// Mirror of the line maximum: the smallest X and Y, or (double.MaxValue, double.MaxValue)
        /// when Points is empty.
        /// </summary>
        private Point2D GetLineMinimumSizesXY()
        {
            var x = double.MaxValue;
            var y = double.MaxValue;

            foreach (var edgePoint in Points)
            {
                x = Math.Min(x, edgePoint.X);
                y = Math.Min(y, edgePoint.Y);
            }

            return new Point2D(x, y);
        }

        private Point2D GetCircleMinimumSizesXY()
        {
            var x = Points.First().X - Radius;
            var y = Points.First().Y - Radius;

            return new Point2D(x, y);
        }

        /// <summary>
        /// Uses the same corner set as the maximum but takes the smallest offsets. Angles 0 to pi/2
        /// with radius 1 give about (0, 0), since cos(pi/2) comes out as a tiny positive number.
        /// </summary>
        private Point2D GetArcMinimumSizesXY()
        {
            var corners = GetArcCorners();

            var minPoint = new Point2D(corners.Min(x => x.X), corners.Min(x => x.Y));
            var arcCenter = new Point2D(Points.First());
            arcCenter.Add(minPoint);

            return arcCenter;
        }

        /// <summary>
        /// Returns offsets from the center, not absolute points. These are both arc ends plus every
        /// multiple of 90 degrees above the smaller angle and at or below the larger one, which is
        /// where the extreme x or y of a circle lies. The angles may come in either order, and
        /// negative angles work because Math.Floor rounds down: a minimum of -0.5 rad gives start
        /// 0, so the 0-degree corner is included.
        /// </summary>
        private List<Point2D> GetArcCorners()
        {
            var startAngle = StartAngle;
            var endAngle = EndAngle;

            // First quarter-turn strictly above the smaller angle, e.g. 0.5 rad gives floor(0.318)
            // + 1 = 1, which is 90 degrees.
            var start = (int)Math.Floor((Math.Min(startAngle, endAngle) / (Math.PI / 2))) + 1;
            // Last quarter-turn at or below the larger angle, e.g. 3.5 rad gives floor(2.23) = 2,
            // which is 180 degrees.
            var end = (int)Math.Floor((Math.Max(startAngle, endAngle) / (Math.PI / 2)));

            var arcCorners = new List<Point2D>
            {
                new Point2D(Math.Cos(startAngle) * Radius, Math.Sin(startAngle) * Radius),
                new Point2D(Math.Cos(endAngle) * Radius, Math.Sin(endAngle) * Radius),
            };

            // When both angles fall in the same quarter, start exceeds end and only the two ends
            // are used. For example, 0.2 to 0.8 rad gives start 1 and end 0.
            for (var corner = start; corner <= end; corner++)
            {
                var cornerAngle = corner * Math.PI / 2;
                arcCorners.Add(new Point2D(Math.Cos(cornerAngle) * Radius, Math.Sin(cornerAngle) * Radius));
            }

            return arcCorners;
        }

        /// <summary>
        /// Copies every property and copies each point through Point2D.DeepCopy, so changing the
        /// copy's point list does not affect this edge's list.
        /// </summary>
        public Edge DeepCopy()
        {
            return new Edge
            {
                FEMGuid = FEMGuid,
                EdgeType = EdgeType,
                Points = Points.ConvertAll(point2D => point2D.DeepCopy()),
                Radius = Radius,
                IsStartPointJoined = IsStartPointJoined,
                IsEndPointJoined = IsEndPointJoined,
                EdgeConnectionType = EdgeConnectionType,
                MovingLocal = MovingLocal,
                StartAngle = StartAngle,
                EndAngle = EndAngle,
            };
        }

        /// <summary>
        /// Unit vector built from the start point and the end point. For a circle both of these are
        /// the center.
        /// </summary>
        public Point2D GetDirection()
        {
            var direction = new Point2D(GetStartPoint2D(), GetEndPoint2D()).ConvertToUnitVector();
            return direction;
        }

        /// <summary>
        /// A line gives the distance from its first point to its last. An arc gives the radius
        /// times the swept angle, e.g. radius 2 over 0 to pi/2 gives pi. A circle gives its full
        /// circumference. Unknown types throw.
        /// </summary>
        public double GetLength()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return new Point2D(Points.First(), Points.Last()).GetLength();
                case EdgeType.Arc:
                    return Radius * Math.Abs(StartAngle - EndAngle);
                case EdgeType.Circle:
                    return 2 * Math.PI * Radius;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a fresh point on each call. An arc's start is the center plus the radius times
        /// (cos, sin) of StartAngle: center (1, 1), radius 2 and angle 0 give (3, 1). A circle has
        /// no separate start, so its center is returned.
        /// </summary>
        public Point2D GetStartPoint2D()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return Points[0].DeepCopy();
                case EdgeType.Arc:
                    return Points[0].DeepCopy().Add(new Point2D(Math.Cos(StartAngle), Math.Sin(StartAngle)).Scale(Radius));
                case EdgeType.Circle:
                    return Points[0].DeepCopy();
                default:
                    throw new Exception("Not supported");
            }
        }

        /// <summary>
        /// A line's end is Points[1] rather than the last point, so at least two points are needed.
        /// Arcs use EndAngle the same way the start uses StartAngle, and a circle again returns its
        /// center.
        /// </summary>
        public Point2D GetEndPoint2D()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return Points[1].DeepCopy();
                case EdgeType.Arc:
                    return Points[0].DeepCopy().Add(new Point2D(Math.Cos(EndAngle), Math.Sin(EndAngle)).Scale(Radius));
                case EdgeType.Circle:
                    return Points[0].DeepCopy();
                default:
                    throw new Exception("Not supported");
            }
        }

        /// <summary>
        /// Maps every stored point, including the center of an arc or circle, into global 3D space
        /// using the given rotation and placement. The list is built in full before it is returned.
        /// </summary>
        public IEnumerable<Point3D> TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            var transformedPoints = new List<Point3D>();
            foreach (var edgePoint in Points)
            {
                transformedPoints.Add(edgePoint.TransformLocalToGlobal(quaternion, placement));
            }

            return transformedPoints;
        }

        public bool IsEdgeConnection()
        {
            return EdgeConnectionType != Guid.Empty;
        }

        /// <summary>
        /// Midpoint of the shape. For a line it is the point halfway along its length. For an arc
        /// it is the point at the mean of its two angles, e.g. angles 0 and pi with radius 1 around
        /// (0, 0) give about (0, 1). For a circle it is the center.
        /// </summary>
        public Point2D GetCenter()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return GetStartPoint2D().DeepCopy().Add(GetDirection().Scale(GetLength() / 2));
                case EdgeType.Arc:
                    return Points[0].DeepCopy().Add(Math.Cos((EndAngle + StartAngle) / 2 ) * Radius, Math.Sin((EndAngle + StartAngle) / 2) * Radius);
                case EdgeType.Circle:
                    return GetStartPoint2D();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Values start at 1, so the default 0 matches no member and falls to the default branches
    /// above.
    /// </summary>
    public enum EdgeType
    {
        Line = 1,
        Arc = 2,
        Circle = 3
    }
}
