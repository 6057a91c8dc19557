/*
 * Models a planar edge that is a line segment, an arc or a circle, and answers geometric questions
 * about it: bounds, length, start, end and center points, whether a point lies on it, and where it
 * meets other shapes. A line keeps its endpoints in Points. An arc or circle keeps its center in
 * Points[0] with Radius, and an arc also has StartAngle and EndAngle in radians. Transform methods
 * change the edge's own fields and return the same instance, so calls can be chained. Each query
 * rebuilds a LineSegment2D, Arc2D or Circle2D from that stored state and chooses the case by
 * EdgeType. The connection guid and the two joined flags decide which endpoints count as lying on
 * a connected edge.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.LineRayCalculations;
using Common.InversionOfControl.Base;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts.ExtensionMethods;
using Domain.Models.Dimension.GeometryParts.LineRay;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

#endregion

namespace Domain.Models.Dimension.GeometryParts
{
    /// <summary>
    /// Keeps its geometry in the inherited EdgeDto fields, so ConvertToDto can hand the same object
    /// back as a DTO without copying.
    /// </summary>
    public class Edge : EdgeDto, IEdge
    {
        #region Constructors

        /// <summary>
        /// A new edge starts with an empty point list, but most queries index Points[0], so points
        /// must be set before those queries are used.
        /// </summary>
        public Edge() => Points = new List<Point2D>();

        #endregion

        #region Implementation

        #region Public

        /// <summary>
        /// Copies each field from the DTO. Points takes the DTO's list by reference, so later
        /// changes to that list object or to its points are seen by both objects; call DeepCopy
        /// when the edge must be independent.
        /// </summary>
        public Edge(EdgeDto dto)
        {
            FEMGuid = dto.FEMGuid;
            EdgeType = dto.EdgeType;
            Points = dto.Points;
            Radius = dto.Radius;
            StartAngle = dto.StartAngle;
            EndAngle = dto.EndAngle;
            EdgeConnectionType = dto.EdgeConnectionType;
            MovingLocal = dto.MovingLocal;
            IsEndPointJoined = dto.IsEndPointJoined;
            IsStartPointJoined = dto.IsStartPointJoined;
        }

        public IEdge Rotate(double angle)
        {
            // An arc is described by its center plus StartAngle and EndAngle, so the angles must
            // turn by the same amount as the points; otherwise a rotated arc would keep its old
            // start and end directions. Lines and circles only need their points rotated.
            if (EdgeType == EdgeType.Arc)
            {
                StartAngle += angle;
                EndAngle += angle;
            }

            // A new list is assigned rather than the old one edited, so a shallow copy that shares
            // the old list keeps its points.
            Points = Points.Select(point => point.Rotate(angle)).ToList();
            return this;
        }

        /// <summary>
        /// Shifts every stored point by the offset. Radius and the angles stay as they are because
        /// arcs and circles are described relative to their center in Points[0].
        /// </summary>
        public IEdge Add(Point2D offsetPoint)
        {
            Points = Points.Select(x => x.Add(offsetPoint)).ToList();
            return this;
        }

        /// <summary>
        /// Inverse of Add: it shifts every stored point the other way and, as there, leaves Radius
        /// and the angles untouched.
        /// </summary>
        public IEdge Subtract(Point2D offsetPoint)
        {
            Points = Points.Select(x => x.Subtract(offsetPoint)).ToList();
            return this;
        }

        /// <summary>
        /// Collects the distinct X values at the edge's ends. For a line every stored point
        /// contributes and the set merges equal values, so a vertical line from (2,0) to (2,5)
        /// yields {2}.
        /// </summary>
        public HashSet<double> GetUniqueXPoints()
        {
            var xPoints = new HashSet<double>();
            switch (EdgeType)
            {
                case EdgeType.Line:
                    foreach (var point in Points)
                    {
                        xPoints.Add(point.X);
                    }

                    return xPoints;
                case EdgeType.Arc:
                    // Only the two arc endpoints count, each computed as center X plus
                    // R·cos(angle). Example: center (1,0), R 2 and angles 0 and π give {3, -1}.
                    xPoints.Add(Points.First().X + Math.Cos(StartAngle) * Radius);
                    xPoints.Add(Points.First().X + Math.Cos(EndAngle) * Radius);
                    return xPoints;
                case EdgeType.Circle:
                    // A circle contributes only its center X, not its leftmost or rightmost point.
                    xPoints.Add(Points.First().X);
                    return xPoints;
                default:
                    // Polyline, Spline and Unknown edges throw here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirrors GetUniqueXPoints for Y: it returns the Y values of the line points, the arc
        /// endpoints as center Y plus R·sin(angle), or the circle's center Y.
        /// </summary>
        public HashSet<double> GetUniqueYPoints()
        {
            var uniquePoints = new HashSet<double>();
            switch (EdgeType)
            {
                case EdgeType.Line:
                    foreach (var point in Points)
                    {
                        uniquePoints.Add(point.Y);
                    }

                    return uniquePoints;
                case EdgeType.Arc:
                    uniquePoints.Add(Points.First().Y + Math.Sin(StartAngle) * Radius);
                    uniquePoints.Add(Points.First().Y + Math.Sin(EndAngle) * Radius);
                    return uniquePoints;
                case EdgeType.Circle:
                    uniquePoints.Add(Points.First().Y);
                    return uniquePoints;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Multiplies Radius by the factor and calls Scale on each stored point. The angles are
        /// left alone because uniform scaling does not change directions.
        /// </summary>
        public IEdge Scale(double scalingFactor)
        {
            Radius *= scalingFactor;
            foreach (var point in Points)
            {
                point.Scale(scalingFactor);
            }

            return this;
        }

        /// <summary>
        /// Uses the smaller of the two axis ratios so the scaled edge fits inside size on both axes
        /// and keeps its proportions. Example: a 4×2 box with target 8×8 gives ratios 2 and 4, so
        /// the edge is scaled by 2 to 8×4. For a positive target width, a box of zero width gives
        /// an infinite X ratio, and Math.Min then picks the Y ratio.
        /// </summary>
        public IEdge ScaleToSize(Point2D size)
        {
            var currentBound = GetBoundingBox2D().Size;
            var scaleX = size.X / currentBound.X;
            var scaleY = size.Y / currentBound.Y;
            Scale(Math.Min(scaleX, scaleY));
            return this;
        }

        /// <summary>
        /// Lines use the segment's default tolerance, while arcs and circles use a fixed 1e-6. Any
        /// type other than Line, Arc or Circle returns false.
        /// </summary>
        public bool IsPointOnEdge(Point2D point)
        {
            if (EdgeType == EdgeType.Line)
            {
                return GetLineSegment()
                    .IsOn(point)
                    .ToleranceDefault();
            }

            if (EdgeType != EdgeType.Circle && EdgeType != EdgeType.Arc)
            {
                return false;
            }

            var centerPoint = Points[0];
            var distanceToCenter = new Point2D(centerPoint, point);
            // The point's distance from the center must match Radius within 1e-6 before any angle
            // test runs. For example, center (0,0) with R 1 rejects (0,1.1) at this step.
            var isOnCircle = Math.Abs(distanceToCenter.GetLength() - Radius) <= Math.Pow(10, -6);
            if (!isOnCircle)
            {
                return false;
            }

            // Atan2 gives the direction from the center to the point, in the range (-π, π].
            var isOnCircleProjectionAngle =
                Math.Atan2(distanceToCenter.Y, distanceToCenter.X);

            if (EdgeType == EdgeType.Circle)
            {
                // A full circle accepts any angle, so only the point rebuilt as center + R·(cos,
                // sin) is compared with the given point on both axes.
                return Math.Abs(
                           centerPoint.X +
                           Radius * Math.Cos(isOnCircleProjectionAngle) - point.X) < Math.Pow(10, -6) &&
                       Math.Abs(
                           centerPoint.Y +
                           Radius * Math.Sin(isOnCircleProjectionAngle) - point.Y) < Math.Pow(10, -6);
            }

            // Moves a negative angle up by a full turn, so a point below the center is compared as
            // lying between π and 2π. Example: (0,-1) around (0,0) gives -π/2, which becomes 3π/2.
            if (isOnCircleProjectionAngle < 0)
            {
                isOnCircleProjectionAngle += 2 * Math.PI;
            }

            // The angle must lie between the two arc angles, whichever of them is larger. When
            // StartAngle equals EndAngle, neither range check runs. Example: for an arc from 0 to
            // π/2, point (0,1) gives π/2 and passes, while (0,-1) gives 3π/2 and fails.
            if (StartAngle < EndAngle)
            {
                if (!(
                    StartAngle <= isOnCircleProjectionAngle &&
                    isOnCircleProjectionAngle <= EndAngle))
                {
                    return false;
                }
            }

            if (EndAngle < StartAngle)
            {
                if (!(
                    EndAngle <= isOnCircleProjectionAngle &&
                    isOnCircleProjectionAngle <= StartAngle))
                {
                    return false;
                }
            }

            // The last check rebuilds the point from its angle and requires both coordinates to be
            // within 1e-6 of the input.
            return Math.Abs(
                       centerPoint.X +
                       Radius * Math.Cos(isOnCircleProjectionAngle) - point.X) < Math.Pow(10, -6) &&
                   Math.Abs(
                       centerPoint.Y +
                       Radius * Math.Sin(isOnCircleProjectionAngle) - point.Y) < Math.Pow(10, -6);
        }

        /// <summary>
        /// Runs the same steps as the overload above, but the line check and the radius check use
        /// the given tolerance; the final coordinate comparisons keep the fixed 1e-6.
        /// </summary>
        public bool IsPointOnEdge(Point2D point, double tolerance)
        {
            if (EdgeType == EdgeType.Line)
            {
                return GetLineSegment().IsOn(point).Tolerance(tolerance);
            }

            if (EdgeType != EdgeType.Circle && EdgeType != EdgeType.Arc)
            {
                return false;
            }

            var centerPoint = Points[0];
            Arc2D.NewArc()
                .Center(centerPoint)
                .Radius(Radius)
                .StartAngle(StartAngle)
                .EndAngle(EndAngle)
                .IsOn(point)
                .ToleranceDefault();
            var distanceToCenter = new Point2D(centerPoint, point);
            var isOnCircle = Math.Abs(distanceToCenter.GetLength() - Radius) <=
                             tolerance;
            if (!isOnCircle)
            {
                return false;
            }

            var isOnCircleProjectionAngle =
                Math.Atan2(distanceToCenter.Y, distanceToCenter.X);

            if (EdgeType == EdgeType.Circle)
            {
                return Math.Abs(
                           centerPoint.X +
                           Radius * Math.Cos(isOnCircleProjectionAngle) - point.X) < Math.Pow(10, -6) &&
                       Math.Abs(
                           centerPoint.Y +
                           Radius * Math.Sin(isOnCircleProjectionAngle) - point.Y) < Math.Pow(10, -6);
            }

            if (isOnCircleProjectionAngle < 0)
            {
                isOnCircleProjectionAngle += 2 * Math.PI;
            }

            if (StartAngle < EndAngle)
            {
                if (!(
                    StartAngle <= isOnCircleProjectionAngle &&
                    isOnCircleProjectionAngle <= EndAngle))
                {
                    return false;
                }
            }

            if (EndAngle < StartAngle)
            {
                if (!(
                    EndAngle <= isOnCircleProjectionAngle &&
                    isOnCircleProjectionAngle <= StartAngle))
                {
                    return false;
                }
            }

            return Math.Abs(
                       centerPoint.X +
                       Radius * Math.Cos(isOnCircleProjectionAngle) - point.X) < Math.Pow(10, -6) &&
                   Math.Abs(
                       centerPoint.Y +
                       Radius * Math.Sin(isOnCircleProjectionAngle) - point.Y) < Math.Pow(10, -6);
        }

        /// <summary>
        /// Compares the point with fresh copies of the computed endpoints using Point2D.Equals. For
        /// a circle, both endpoints are its center.
        /// </summary>
        public bool IsPointOnEdgeStartOrEndPoint(Point2D point)
        {
            var startPoint = GetStartPoint2D();
            var endPoint = GetEndPoint2D();
            return startPoint.Equals(point) || endPoint.Equals(point);
        }

        /// <summary>
        /// Only an edge with a non-empty connection guid can return true. An endpoint whose joined
        /// flag is false is rejected even though it lies on the edge, while joined endpoints and
        /// interior points go on to IsPointOnEdge.
        /// </summary>
        public bool IsPointOnEdgeWithEdgeConnection(Point2D point)
        {
            if (EdgeConnectionType == Guid.Empty)
            {
                return false;
            }

            if (!IsStartPointJoined)
            {
                var startPoint = GetStartPoint2D();
                if (startPoint.Equals(point))
                {
                    return false;
                }
            }

            if (!IsEndPointJoined)
            {
                var endPoint = GetEndPoint2D();
                if (endPoint.Equals(point))
                {
                    return false;
                }
            }

            return IsPointOnEdge(point);
        }

        /// <summary>
        /// Unlike IsPointOnEdgeWithEdgeConnection, this ignores the joined flags: both endpoints
        /// count, and only the connection guid and the geometric test decide.
        /// </summary>
        public bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point) =>
            EdgeConnectionType != Guid.Empty && IsPointOnEdge(point);

        /// <summary>
        /// Complements the endpoint exclusion above: it returns true when the point equals an
        /// endpoint whose joined flag is false, on an edge with a connection guid. Any point that
        /// equals neither endpoint returns false.
        /// </summary>
        public bool IsPointOnNotJoinedPoint(Point2D point)
        {
            if (EdgeConnectionType == Guid.Empty)
            {
                return false;
            }

            if (!IsStartPointJoined)
            {
                var startPoint = GetStartPoint2D();
                if (startPoint.Equals(point))
                {
                    return true;
                }
            }

            if (!IsEndPointJoined)
            {
                var endPoint = GetEndPoint2D();
                if (endPoint.Equals(point))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only line edges can report an intersection here. Parallel overlapping segments count as
        /// intersecting, and the tolerance is given as a count of decimal places. Arcs, circles and
        /// the other types return false.
        /// </summary>
        public bool IsLineSegmentIntersecting(LineSegment2D lineSegment, int decimalTolerance)
        {
            if (EdgeType == EdgeType.Line)
            {
                var thisLinesegment = GetLineSegment();
                return thisLinesegment
                    .IsIntersecting(lineSegment)
                    .IncludeParallelIntersections()
                    .Tolerance(decimalTolerance);
            }

            return false;
        }

        /// <summary>
        /// An empty guid means the edge has no connection; IsEdgeConnection further down runs the
        /// same test.
        /// </summary>
        public bool HasEdgeConnection() => EdgeConnectionType != Guid.Empty;

        /// <summary>
        /// Gives the upper-right corner of the edge's axis-aligned bounds, chosen by type.
        /// Unsupported types return a new Point2D from the parameterless constructor.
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
                    return new Point2D();
            }
        }

        /// <summary>
        /// Lower-left counterpart of GetMaximumSizesXY; GetBoundingBox2D is built from these two
        /// corners.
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
                    return new Point2D();
            }
        }

        /// <summary>
        /// Starts a line-ray query from the given point. The operations object is created with an
        /// empty edge list, not with this edge.
        /// </summary>
        public IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point) =>
            new EdgeLineRayOperations(point, new List<IEdge>());

        /// <summary>
        /// For arcs, each angle θ is mapped to atan2(sin θ, −cos θ), which is π − θ, reflecting
        /// directions across the Y axis. A reflection reverses the arc's direction of travel, so
        /// the order of start and end must flip as well.
        /// </summary>
        public IEdge MirrorX()
        {
            foreach (var point in Points)
            {
                point.MirrorX();
            }

            if (EdgeType == EdgeType.Arc)
            {
                // counter clockwise ?
                var isDirectionPassive = StartAngle < EndAngle;
                var x = Math.Cos(StartAngle);
                var y = Math.Sin(StartAngle);
                StartAngle = Math.Atan2(y, -x);
                x = Math.Cos(EndAngle);
                y = Math.Sin(EndAngle);
                EndAngle = Math.Atan2(y, -x);
                // If the order of the two angles did not flip, EndAngle is moved by a full turn so
                // that it does. Example: start −3π/4 and end π/2 become −π/4 and π/2, still
                // ascending, so EndAngle becomes −3π/2. Start π/4 and end 3π/4 become 3π/4 and
                // π/4, already flipped, and stay as they are.
                if (StartAngle < EndAngle == isDirectionPassive)
                {
                    if (isDirectionPassive)
                    {
                        EndAngle -= 2 * Math.PI;
                    }
                    else
                    {
                        EndAngle += 2 * Math.PI;
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Follows the same scheme as MirrorX, but the angle mapping negates the sine, θ → −θ,
        /// which reflects directions across the X axis. Example: start π/4 and end π/2 become −π/4
        /// and −π/2; their order has flipped, so no full-turn correction is applied.
        /// </summary>
        public IEdge MirrorY()
        {
            foreach (var point in Points)
            {
                point.MirrorY();
            }

            if (EdgeType == EdgeType.Arc)
            {
                // counter clockwise ?
                var isDirectionPassive = StartAngle < EndAngle;
                var x = Math.Cos(StartAngle);
                var y = Math.Sin(StartAngle);
                StartAngle = Math.Atan2(-y, x);
                x = Math.Cos(EndAngle);
                y = Math.Sin(EndAngle);
                EndAngle = Math.Atan2(-y, x);
                if (StartAngle < EndAngle == isDirectionPassive)
                {
                    if (isDirectionPassive)
                    {
                        EndAngle -= 2 * Math.PI;
                    }
                    else
                    {
                        EndAngle += 2 * Math.PI;
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Builds an independent edge: each point is copied through Point2D.DeepCopy into a new
        /// list, so transforms on the copy do not reach this edge.
        /// </summary>
        public IEdge DeepCopy() => new Edge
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
            EndAngle = EndAngle
        };

        /// <summary>
        /// MemberwiseClone copies field values only, so the clone shares this edge's Points list
        /// object and the Point2D objects in it. Rotate, Add and Subtract assign a new list and so
        /// detach the clone, while changes made to a shared Point2D object are seen by both edges.
        /// </summary>
        public IEdge ShallowCopy() => (IEdge)MemberwiseClone();

        #endregion

        #region Private

        /// <summary>
        /// Scans every stored point for the largest X and the largest Y separately. With no points,
        /// both coordinates stay at double.MinValue.
        /// </summary>
        private Point2D GetLineMaximumSizesXY()
        {
            var x = double.MinValue;
            var y = double.MinValue;
            foreach (var point in Points)
            {
                x = Math.Max(x, point.X);
                y = Math.Max(y, point.Y);
            }

            return new Point2D(x, y);
        }

        /// <summary>
        /// A circle's upper bound is its center moved by Radius on each axis.
        /// </summary>
        private Point2D GetCircleMaximumSizesXY()
        {
            var x = Radius + Points.First().X;
            var y = Radius + Points.First().Y;
            return new Point2D(x, y);
        }

        /// <summary>
        /// GetArcCorners returns points relative to the center, so the maxima of those corners are
        /// combined with a copy of the center through Add.
        /// </summary>
        private Point2D GetArcMaximumSizesXY()
        {
            var corners = GetArcCorners();

            var maxPoint = new Point2D(
                corners.Max(x => x.X), corners.Max(x => x.Y)
            );

            var copy = new Point2D(Points.First());
            copy.Add(maxPoint);
            return copy;
        }

        /// <summary>
        /// With no points, both coordinates stay at double.MaxValue.
        /// </summary>
        private Point2D GetLineMinimumSizesXY()
        {
            var x = double.MaxValue;
            var y = double.MaxValue;
            foreach (var point in Points)
            {
                x = Math.Min(x, point.X);
                y = Math.Min(y, point.Y);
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
        /// Lower-bound counterpart of GetArcMaximumSizesXY; it uses the minima of the same corner
        /// points.
        /// </summary>
        private Point2D GetArcMinimumSizesXY()
        {
            var corners = GetArcCorners();

            var minPoint = new Point2D(
                corners.Min(x => x.X), corners.Min(x => x.Y)
            );

            var copy = new Point2D(Points.First());
            copy.Add(minPoint);
            return copy;
        }

        /// <summary>
        /// Lists the points that can be extremes of the arc, relative to its center: both endpoints
        /// plus each axis direction i·π/2 whose index lies in the range min..max. Example: angles
        /// 0.3 and 2.0 give min 1 and max 1, so only the top point (0, R) at π/2 is added, and the
        /// maximum Y becomes R.
        /// </summary>
        private List<Point2D> GetArcCorners()
        {
            var startAngle = StartAngle;
            var endAngle = EndAngle;

            var min = (int)Math.Floor(Math.Min(startAngle, endAngle) / Common.Constants.HalfPI) +
                      1;
            // Floor rounds down, so negative angles are handled like positive ones; the loop
            // stays empty when min exceeds max, and the endpoints alone then bound the arc.
            var max = (int)Math.Floor(Math.Max(startAngle, endAngle) / Common.Constants.HalfPI);

            var points = new List<Point2D>
            {
                new Point2D(
                    Math.Cos(startAngle) * Radius, Math.Sin(startAngle) * Radius),
                new Point2D(
                    Math.Cos(endAngle) * Radius, Math.Sin(endAngle) * Radius)
            };

            for (var i = min; i <= max; i++)
            {
                var angle = i * Math.PI / 2;
                points.Add(new Point2D(
                               Math.Cos(angle) * Radius, Math.Sin(angle) * Radius));
            }

            return points;
        }

        #endregion

        #endregion

        /// <summary>
        /// Only a line edge yields a segment, built from the first and last stored points. Other
        /// types return null.
        /// </summary>
        public LineSegment2D GetLineSegment()
        {
            if (EdgeType != EdgeType.Line)
            {
                return null;
            }

            return LineSegment2D
                .NewLineSegment()
                .Point1(Points.First())
                .Point2(Points.Last());
        }

        /// <summary>
        /// Unit vector from the start point to the end point. For a circle both points are the
        /// center, so the vector has zero length.
        /// </summary>
        public Point2D GetDirection() => new Point2D(GetStartPoint2D(), GetEndPoint2D())
            .ConvertToUnitVector();

        /// <summary>
        /// Builds a Line2D through the edge's start and end points.
        /// </summary>
        public Line2D GetLine() =>
            Line2D.NewLine().StartPoint(GetStartPoint2D()).EndPoint(GetEndPoint2D());

        /// <summary>
        /// The box is spanned by the minimum and maximum corners, so it follows their rules for
        /// each type, including the axis-direction extremes of arcs.
        /// </summary>
        public BoundingBox2D GetBoundingBox2D() => new BoundingBox2D(new List<Point2D>
        {
            GetMinimumSizesXY(),
            GetMaximumSizesXY()
        });

        /// <summary>
        /// Each case rebuilds a shape from the stored fields and uses the default tolerance. The
        /// line case wraps its single result in a list, and IsIntersecting(Line2D) checks the
        /// entries for null. Circle, Polyline and Spline are all treated as a circle around
        /// Points[0] with Radius.
        /// </summary>
        public IEnumerable<Point2D> GetIntersection(Line2D line)
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    var lineSegment = GetLineSegment();
                    return new List<Point2D>()
                    {
                        lineSegment.GetIntersection(line).ToleranceDefault()
                    };
                case EdgeType.Arc:
                    var centerArc = Points[0];
                    return GeometryBuilder.Arc()
                        .Center(centerArc)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .GetIntersection(line)
                        .ToleranceDefault();
                case EdgeType.Circle:
                case EdgeType.Polyline:
                case EdgeType.Spline:
                {
                    var centerCircle = Points[0];
                    return GeometryBuilder.Circle()
                        .Center(centerCircle)
                        .Radius(Radius)
                        .GetIntersection(line)
                        .ToleranceDefault();
                }
                default:
                    IoC.Logger.Error("Edge type not implemented");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Uses the same dispatch as the Line2D overload, but against a bounded segment. Unlike
        /// GetLineSegmentIntersections, it does not filter out null or parallel results, and it
        /// treats Polyline and Spline as circles.
        /// </summary>
        public IEnumerable<Point2D> GetIntersection(LineSegment2D lineSegment)
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    var lineSegment2D = GetLineSegment();
                    return new List<Point2D>()
                    {
                        lineSegment2D
                            .GetIntersection(lineSegment)
                            .ToleranceDefault()
                    };
                case EdgeType.Arc:
                    var centerArc = Points[0];
                    return GeometryBuilder.Arc()
                        .Center(centerArc)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .GetIntersection(lineSegment)
                        .ToleranceDefault();
                case EdgeType.Circle:
                case EdgeType.Spline:
                case EdgeType.Polyline:
                {
                    var centerCircle = Points[0];
                    return GeometryBuilder.Circle()
                        .Center(centerCircle)
                        .Radius(Radius)
                        .GetIntersection(lineSegment)
                        .ToleranceDefault();
                }
                default:
                    IoC.Logger.Error("Edge type not implemented");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// For a line edge, the segment's own GetIntersection(arc) is used. Otherwise the call goes
        /// through the builder for this edge's arc shape, or for a circle for Circle, Spline and
        /// Polyline.
        /// </summary>
        public IEnumerable<Point2D> GetIntersections(Arc2D arc)
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    var lineSegment = GetLineSegment();
                    return lineSegment.GetIntersection(arc)
                        .ToleranceDefault();
                case EdgeType.Arc:
                    var centerArc = Points[0];
                    return GeometryBuilder.Arc()
                        .Center(centerArc)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .GetIntersection(arc)
                        .ToleranceDefault();
                case EdgeType.Circle:
                case EdgeType.Spline:
                case EdgeType.Polyline:
                {
                    var centerCircle = Points[0];
                    return GeometryBuilder.Circle()
                        .Center(centerCircle)
                        .Radius(Radius)
                        .GetIntersection(arc)
                        .ToleranceDefault();
                }
                default:
                    IoC.Logger.Error("Edge type not implemented");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Follows the same pattern as GetIntersections(Arc2D), with a circle as the other shape.
        /// </summary>
        public IEnumerable<Point2D> GetIntersections(Circle2D circle)
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    var lineSegment = GetLineSegment();
                    return lineSegment.GetIntersection(circle)
                        .ToleranceDefault();
                case EdgeType.Arc:
                    var centerArc = Points[0];
                    return GeometryBuilder.Arc()
                        .Center(centerArc)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .GetIntersection(circle)
                        .ToleranceDefault();
                case EdgeType.Circle:
                case EdgeType.Spline:
                case EdgeType.Polyline:
                {
                    var centerCircle = Points[0];
                    return GeometryBuilder.Circle()
                        .Center(centerCircle)
                        .Radius(Radius)
                        .GetIntersection(circle)
                        .ToleranceDefault();
                }
                default:
                    IoC.Logger.Error("Edge type not implemented");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Boolean form of the segment intersection, with default tolerance. Polyline and Spline
        /// are tested as circles around Points[0].
        /// </summary>
        public bool IsIntersecting(LineSegment2D lineSegment2D)
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    var lineSegment = GetLineSegment();

                    if (lineSegment == null)
                    {
                        return false;
                    }

                    return lineSegment.IsIntersecting(lineSegment2D)
                        .ToleranceDefault();
                case EdgeType.Arc:
                    var centerArc = Points[0];
                    return GeometryBuilder.Arc()
                        .Center(centerArc)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .IsIntersecting(lineSegment2D)
                        .ToleranceDefault();
                case EdgeType.Circle:
                case EdgeType.Spline:
                case EdgeType.Polyline:
                {
                    var centerCircle = Points[0];
                    return GeometryBuilder.Circle()
                        .Center(centerCircle)
                        .Radius(Radius)
                        .IsIntersecting(lineSegment2D)
                        .ToleranceDefault();
                }
                default:
                    IoC.Logger.Error("Edge type not implemented");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Boolean counterpart of GetIntersections(Arc2D), using the same shape for each edge type.
        /// </summary>
        public bool IsIntersecting(Arc2D arc)
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    var lineSegment = GetLineSegment();
                    if (lineSegment == null)
                    {
                        return false;
                    }

                    return lineSegment.IsIntersecting(arc)
                        .ToleranceDefault();
                case EdgeType.Arc:
                    var centerArc = Points[0];
                    return GeometryBuilder.Arc()
                        .Center(centerArc)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .IsIntersecting(arc)
                        .ToleranceDefault();
                case EdgeType.Circle:
                case EdgeType.Spline:
                case EdgeType.Polyline:
                {
                    var centerCircle = Points[0];
                    return GeometryBuilder.Circle()
                        .Center(centerCircle)
                        .Radius(Radius)
                        .IsIntersecting(arc)
                        .ToleranceDefault();
                }
                default:
                    IoC.Logger.Error("Edge type not implemented");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Boolean counterpart of GetIntersections(Circle2D), using the same shape for each edge
        /// type.
        /// </summary>
        public bool IsIntersecting(Circle2D circle)
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    var lineSegment = GetLineSegment();
                    if (lineSegment == null)
                    {
                        return false;
                    }

                    return lineSegment.IsIntersecting(circle)
                        .ToleranceDefault();
                case EdgeType.Arc:
                    var centerArc = Points[0];
                    return GeometryBuilder.Arc()
                        .Center(centerArc)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .IsIntersecting(circle)
                        .ToleranceDefault();
                case EdgeType.Circle:
                case EdgeType.Spline:
                case EdgeType.Polyline:
                {
                    var centerCircle = Points[0];
                    return GeometryBuilder.Circle()
                        .Center(centerCircle)
                        .Radius(Radius)
                        .IsIntersecting(circle)
                        .ToleranceDefault();
                }
                default:
                    IoC.Logger.Error("Edge type not implemented");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Converts the other edge to its 2D shape and asks that shape whether it meets this edge.
        /// For a line, this edge's shape is built from Points[0] and Points[1]; for an arc or
        /// circle, from the center, Radius and angles. If this edge is of any other type, it
        /// throws.
        /// </summary>
        public bool IsIntersecting(IEdge edge)
        {
            var geometry = edge.ConvertToGeometry2D();
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return geometry.IsIntersectingDefault(LineSegment2D
                        .NewLineSegment()
                        .Point1(Points[0])
                        .Point2(Points[1]));
                case EdgeType.Arc:
                    return geometry.IsIntersectingDefault(Arc2D
                        .NewArc()
                        .Center(Points[0])
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle));
                case EdgeType.Circle:
                    return geometry.IsIntersectingDefault(Circle2D
                        .NewCircle()
                        .Center(Points[0])
                        .Radius(Radius));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns true when at least one intersection point is not null.
        /// </summary>
        public bool IsIntersecting(Line2D line2D)
        {
            return GetIntersection(line2D).Any(point => point != null);
        }

        /// <summary>
        /// The other edge is taken as a line segment, an arc or, for the remaining types, a circle.
        /// </summary>
        public IEnumerable<Point2D> GetIntersection(IEdge edge)
        {
            // The switch is on the other edge's type, and the overload it calls switches again on
            // this edge's type, so every pairing goes through two dispatches.
            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    return GetIntersection(LineSegment2D.NewLineSegment().Point1(edge.Points[0]).Point2(edge.Points[1]));
                case EdgeType.Arc:
                    return GetIntersections(Arc2D.NewArc().Center(edge.Points[0]).Radius(edge.Radius)
                        .StartAngle(edge.StartAngle).EndAngle(edge.EndAngle));
                default:
                    return GetIntersections(Circle2D.NewCircle().Center(edge.Points[0]).Radius(edge.Radius));
            }
        }

        /// <summary>
        /// Arc length is Radius times the absolute angle span; for example, R 2 from 0 to π/2 gives
        /// π. Line length uses only the first and last points.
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
        /// Returns a copy, so callers can change it without moving the edge. An arc's start is the
        /// center plus Radius in the StartAngle direction: center (1,1), R 2 and angle 0 give
        /// (3,1). A circle returns its center.
        /// </summary>
        public Point2D GetStartPoint2D()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return Points[0].DeepCopy();
                case EdgeType.Arc:
                    return Points[0].DeepCopy().Add(
                        new Point2D(Math.Cos(StartAngle), Math.Sin(StartAngle))
                            .Scale(Radius));
                case EdgeType.Circle:
                    return Points[0].DeepCopy();
                default:
                    // Polyline, Spline and Unknown edges throw a general exception here.
                    throw new Exception("Not supported");
            }
        }

        /// <summary>
        /// A line's end is Points[1]. An arc's end uses EndAngle in the same way that
        /// GetStartPoint2D uses StartAngle.
        /// </summary>
        public Point2D GetEndPoint2D()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return Points[1].DeepCopy();
                case EdgeType.Arc:
                    return Points[0].DeepCopy().Add(
                        new Point2D(Math.Cos(EndAngle), Math.Sin(EndAngle)).Scale(
                            Radius));
                case EdgeType.Circle:
                    return Points[0].DeepCopy();
                default:
                    throw new Exception("Not supported");
            }
        }

        /// <summary>
        /// Transforms each stored point into 3D. For arcs and circles that is only the center, so
        /// Radius and the angles are not carried over.
        /// </summary>
        public IEnumerable<Point3D> TransformLocalToGlobal(
            Quaternion quaternion, Point3D placement)
        {
            var points = new List<Point3D>();
            foreach (var point2D in Points)
            {
                points.Add(point2D.TransformLocalToGlobal(
                               quaternion, placement));
            }

            return points;
        }

        /// <summary>
        /// Turns a count of decimal places into an absolute tolerance: 4 gives 10⁻⁴, that is
        /// 0.0001.
        /// </summary>
        public int LineRayIsIntersectingEdge(
            Point2D point, int decimalTolerance = 4)
        {
            var tolerance = Math.Pow(10, -decimalTolerance);
            return LineRayIsIntersectingEdge(point, tolerance);
        }

        /// <summary>
        /// Lines go to the line extension, and every other type goes to the arc-and-circle
        /// extension. The integer result is returned unchanged.
        /// </summary>
        public int LineRayIsIntersectingEdge(Point2D point, double tolerance)
        {
            return EdgeType != EdgeType.Line
                ? this.LineRayIsIntersectingArcCircle(point, tolerance)
                : this.LineRayIsIntersectingLine(point, tolerance);
        }

        /// <summary>
        /// Returns an empty list for a null segment, for parallel lines and for Polyline, Spline
        /// and Unknown edges, so callers can loop over the result without null checks. Line
        /// intersections that come back as null are left out.
        /// </summary>
        public IEnumerable<Point2D> GetLineSegmentIntersections(
            LineSegment2D lineSegment2D)
        {
            var points = new List<Point2D>();

            if (lineSegment2D == null)
            {
                return points;
            }

            switch (EdgeType)
            {
                case EdgeType.Line:
                    var line = GetLineSegment();
                    // Parallel segments return an empty list before any intersection is computed,
                    // so overlapping collinear segments yield no points.
                    if (line == null || line.IsParallel(lineSegment2D))
                    {
                        return new List<Point2D>();
                    }

                    var intersection = line.GetIntersection(lineSegment2D)
                        .ToleranceDefault();
                    if (intersection != null)
                    {
                        points.Add(intersection);
                    }

                    return points;

                case EdgeType.Arc:
                    var arcCenter = Points.First();
                    return GeometryBuilder.Arc()
                        .Center(arcCenter)
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle)
                        .GetIntersection(lineSegment2D)
                        .ToleranceDefault();
                case EdgeType.Circle:
                    var circleCenter = Points.First();
                    return GeometryBuilder.Circle()
                        .Center(circleCenter)
                        .Radius(Radius)
                        .GetIntersection(lineSegment2D)
                        .ToleranceDefault();
                case EdgeType.Polyline:
                case EdgeType.Spline:
                case EdgeType.Unknown:
                    return points;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public bool IsEdgeConnection() => EdgeConnectionType != Guid.Empty;

        /// <summary>
        /// Both endpoints are taken through the element's quaternion and placement, which gives the
        /// edge in global 3D coordinates.
        /// </summary>
        public LineSegment3D GetLineSegment3D(IElementDefinition<IElementMark> element)
        {
            var global1 = GetStartPoint2D().TransformLocalToGlobal(
                element.Element.Quaternion, element.Element.Placement);
            var global2 = GetEndPoint2D().TransformLocalToGlobal(
                element.Element.Quaternion, element.Element.Placement);

            return LineSegment3D.NewLineSegment().Point1(global1).Point2(global2);
        }

        /// <summary>
        /// Builds an orientation whose first axis runs along the edge in global space and whose
        /// second axis is the in-plane perpendicular turned by the element's quaternion. The side
        /// is chosen against the contour's winding: a clockwise contour uses the counter-clockwise
        /// perpendicular, and the other way round.
        /// </summary>
        public Quaternion GetQuaternion(
            IElementDefinition<IElementMark> element, bool isClockwise)
        {
            var lineSegment3D = GetLineSegment3D(element);

            var direction = new Point2D(GetStartPoint2D(), GetEndPoint2D()).ConvertToUnitVector();

            var perpendicular = isClockwise
                ? direction.GetPerpendicularCounterClockwise()
                : direction.GetPerpendicularClockwise();

            var x = new Point3D(lineSegment3D.Point1, lineSegment3D.Point2).ConvertToUnitVector();
            // The perpendicular is transformed with a zero placement so that only the rotation
            // applies, because it is a direction and not a position.
            var y = new Point3D(perpendicular.TransformLocalToGlobal(element.Element.Quaternion,
                new Point3D()));
            var m1 = new Matrix3X3(x, y);
            var quaternion = m1.ConvertTransformationMatrixToQuaternion();
            return quaternion;
        }

        /// <summary>
        /// Looks up the contour that holds this edge by FEMGuid in the cover mark's geometry, and
        /// uses its winding to choose the perpendicular side.
        /// </summary>
        public Quaternion GetQuaternion(IElementDefinition<ICoverMark> element) =>
            GetQuaternion(
                element,
                element.Mark.Geometry.GetEdgeContour(FEMGuid).Clockwise());

        /// <summary>
        /// Returns this same instance typed as the DTO, not a copy, so changes made through the
        /// result change the edge.
        /// </summary>
        public EdgeDto ConvertToDto() => this;

        /// <summary>
        /// A line's midpoint is its start plus half its length along the unit direction, so
        /// (0,0)-(4,0) gives (2,0). An arc with center (0,0), R 2 and angles 0 and π/2 gives (√2,
        /// √2), the point at π/4. A circle returns its center.
        /// </summary>
        public Point2D GetCenter()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return GetStartPoint2D().DeepCopy().Add(GetDirection().Scale(GetLength() / 2d));
                case EdgeType.Arc:
                    // The offset uses the mid angle of the arc and is added to the arc's center.
                    return Points[0].DeepCopy().Add(
                        Math.Cos((EndAngle + StartAngle) / 2d) * Radius,
                        Math.Sin((EndAngle + StartAngle) / 2d) * Radius);
                case EdgeType.Spline:
                    return GetStartPoint2D().DeepCopy().Add(
                        GetDirection().Scale(GetLength() / 2d));
                case EdgeType.Polyline:
                    return GetStartPoint2D().DeepCopy().Add(
                        GetDirection().Scale(GetLength() / 2d));
                case EdgeType.Circle:
                    return GetStartPoint2D();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Writes the edge as C# object-initializer source text. Booleans are lowercased because
        /// bool.ToString yields "True" or "False", which are not C# literals, and guids are wrapped
        /// in new Guid(...).
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine($"new {nameof(Edge)}()");
            builder.AppendLine("{");
            builder.AppendLine($"\t{nameof(FEMGuid)} = new Guid(\"{FEMGuid}\"),");
            builder.AppendLine($"\t{nameof(EdgeType)} = {nameof(EdgeType)}.{EdgeType},");
            builder.AppendLine($"\t{nameof(Radius)} = {Radius},");
            builder.AppendLine($"\t{nameof(StartAngle)} = {StartAngle},");
            builder.AppendLine($"\t{nameof(EndAngle)} = {EndAngle},");
            builder.AppendLine(
                $"\t{nameof(IsStartPointJoined)} = {IsStartPointJoined.ToString().ToLower()},");
            builder.AppendLine(
                $"\t{nameof(IsEndPointJoined)} = {IsEndPointJoined.ToString().ToLower()},");
            builder.AppendLine(
                $"\t{nameof(EdgeConnectionType)} = new Guid(\"{EdgeConnectionType}\"),");
            builder.AppendLine(
                $"\t{nameof(MovingLocal)} = {MovingLocal.ToString().ToLower()},");
            builder.AppendLine($"\t{nameof(Points)} = new List<Point2D>()");
            builder.AppendLine("\t{");
            var first = true;
            // Each line of a point's own multi-line ToString is indented by two tabs. Before every
            // point after the first, RemoveLastLine is applied twice and a comma line is appended,
            // so the entries are separated by commas.
            foreach (var point in Points)
            {
                if (!first)
                {
                    builder.RemoveLastLine().RemoveLastLine().AppendLine(",");
                }

                using (var sr = new StringReader(point.ToString()))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        builder.AppendLine("\t\t" + line);
                    }
                }

                first = false;
            }

            builder.AppendLine("\t}");
            builder.AppendLine("}");
            return builder.ToString();
        }

        /// <summary>
        /// Wraps the shape from ConvertToGeometry2D into a line-ray geometry, so it throws for the
        /// same edge types.
        /// </summary>
        public ILineRayGeometry LineRayOperations() => ConvertToGeometry2D().CreateGeometry();
        /// <summary>
        /// Maps Line, Arc and Circle to LineSegment2D, Arc2D and Circle2D from the same fields the
        /// intersection methods use, with Points[0] and Points[1] for a line. Other types throw.
        /// </summary>
        public ILineRayIntersectionCount ConvertToGeometry2D()
        {
            switch (EdgeType)
            {
                case EdgeType.Line:
                    return LineSegment2D
                        .NewLineSegment()
                        .Point1(Points[0])
                        .Point2(Points[1]);
                case EdgeType.Arc:
                    return Arc2D
                        .NewArc()
                        .Center(Points[0])
                        .Radius(Radius)
                        .StartAngle(StartAngle)
                        .EndAngle(EndAngle);
                case EdgeType.Circle:
                    return Circle2D
                        .NewCircle()
                        .Center(Points[0])
                        .Radius(Radius);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
