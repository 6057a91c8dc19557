/*
 * Represents a straight segment between two 3D points and answers geometric questions about it.
 * These cover equality regardless of endpoint order, whether a point lies on it, intersections
 * with lines and other segments, and the overlap of two collinear segments. Most queries first
 * work on the infinite Line3D through both endpoints, then limit the result with IsOnSegment's
 * per-axis range check. Translation, scaling and rotation change the endpoints in place and return
 * the same instance, while DeepCopy and the builder from NewLineSegment produce new segments.
 * Overlap handling projects endpoints onto the unit direction with Get1DScalars and turns the
 * inner scalars back into points.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;

namespace Common.Geometry
{
    public class LineSegment3D : global::Common.InversionOfControl.IFloatingEquatable<LineSegment3D>, System.IEquatable<LineSegment3D>, global::Common.FileManagement.ICloneable<LineSegment3D>,
        global::Common.Interfaces.Geometry.Dimensions3D.IBox3DExtension,
        global::Common.Interfaces.Geometry.Dimensions3D.ILineSegment3DExtension,
        global::Common.Interfaces.Geometry.Dimensions3D.ILine3DExtensions,
        global::Common.Interfaces.Geometry.Dimensions3D.IDirection3D, global::Common.Interfaces.Geometry.IObjectRotation<LineSegment3D>
    {
        public Point3D Point1 { get; }
        public Point3D Point2 { get; }

        /// <summary>
        /// Copies both points, so later changes to the caller's points do not move this segment,
        /// and the in-place transformations here do not move the caller's points.
        /// </summary>
        internal LineSegment3D(Point3D point1, Point3D point2)
        {
            Point1 = point1.DeepCopy();
            Point2 = point2.DeepCopy();
        }

        #region Transformation

        /// <summary>
        /// Moves both endpoints by the translation in place and returns this same segment for
        /// chaining; call DeepCopy first to keep the original, since a ShallowCopy shares its
        /// endpoints and moves too.
        /// </summary>
        public LineSegment3D Add(Point3D translation)
        {
            Point1.Add(translation);
            Point2.Add(translation);
            return this;
        }
        public LineSegment3D Subtract(Point3D translation)
        {
            Point1.Subtract(translation);
            Point2.Subtract(translation);
            return this;
        }
        #endregion Transformation

        #region IFloatingEquatable

        /// <summary>
        /// Compares at 6 decimal places, a tolerance of 0.000001.
        /// </summary>
        public bool Equals(LineSegment3D other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// precision 3 becomes a tolerance of 0.001.
        /// </summary>
        public bool Equals(LineSegment3D other, int precision)
        {
            return Equals(other, System.Math.Pow(10, -precision));
        }

        /// <summary>
        /// Endpoints are matched in either order, so (A,B) equals (B,A); a null other is never
        /// equal.
        /// </summary>
        public bool Equals(LineSegment3D other, double tolerance)
        {
            if (other == null)
                return false;
            if (Point1.Equals(other.Point1, tolerance) && Point2.Equals(other.Point2, tolerance))
                return true;
            if (Point1.Equals(other.Point2, tolerance) && Point2.Equals(other.Point1, tolerance))
                return true;
            return false;
        }

        #endregion IFloatingEquatable

        public Line3D GetLine()
        {
            return Line3D.NewLine().StartPoint(Point1).EndPoint(Point2);
        }

        public Point3D GetVector()
        {
            return new Point3D(Point1, Point2);
        }

        public double GetLength()
        {
            return GetVector().GetLength();
        }

        /// <summary>
        /// Turns decimal places into a tolerance: 6 gives 0.000001.
        /// </summary>
        public bool IsOnSegment(Point3D point, int decimalTolerance = 6)
        {
            return IsOnSegment(point, System.Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// First requires the point to lie on the infinite line, then checks that it lies inside
        /// the endpoints' axis-aligned box widened by the tolerance on each side. Example: for
        /// (0,0,0)-(2,0,0), the point (3,0,0) passes the line test but fails because 3 exceeds the
        /// maximum X of 2 plus the tolerance.
        /// </summary>
        public bool IsOnSegment(Point3D point, double tolerance)
        {
            if (!GetLine().IsPointOnLine(point, tolerance))
                return false;
            var minimum = Point1.DeepCopy().MinimumSize(Point2);
            var maximum = Point1.DeepCopy().MaximumSize(Point2);

            if (point.X < minimum.X - tolerance || point.Y < minimum.Y - tolerance || point.Z < minimum.Z - tolerance
                || maximum.X < point.X - tolerance || maximum.Y < point.Y - tolerance || maximum.Z < point.Z - tolerance)
                return false;

            return true;
        }

        /// <summary>
        /// Returns null when the two infinite lines do not meet or when their meeting point falls
        /// outside either segment; otherwise the point lies on both.
        /// </summary>
        public Point3D GetIntersection(LineSegment3D other, double tolerance)
        {
            var intersection = GetLine().GetIntersection(other.Get3DLine(), tolerance);
            if (intersection == null)
                return null;
            if (!IsOnSegment(intersection, tolerance))
                return null;
            if (!other.IsOnSegment(intersection, tolerance))
                return null;
            return intersection;
        }

        /// <summary>
        /// Only this segment limits the result; the given line is infinite.
        /// </summary>
        public Point3D GetIntersection(Line3D line, double tolerance)
        {
            var intersection = GetLine().GetIntersection(line, tolerance);
            if (intersection == null)
                return null;
            if (!IsOnSegment(intersection, tolerance))
                return null;
            return intersection;
        }

        /// <summary>
        /// Returns the parts of this segment not covered by other. When the two do not overlap
        /// along a common line, GetParallelIntersections gives fewer than two points and this
        /// segment is returned alone. Example: (0,0,0)-(10,0,0) minus (3,0,0)-(5,0,0) gives overlap
        /// points (3,0,0) and (5,0,0), then pieces (5,0,0)-(10,0,0) and (0,0,0)-(3,0,0). Pieces
        /// whose endpoints are equal are dropped, so a fully covered segment yields an empty list.
        /// </summary>
        public System.Collections.Generic.IList<LineSegment3D> RemoveLineSegment(LineSegment3D other, int decimalTolerance = 6)
        {
            var toReturn = new System.Collections.Generic.List<LineSegment3D>();
            var intersectionPoints = GetParallelIntersections(other, decimalTolerance);
            if (intersectionPoints.Count != 2)
            {
                toReturn.Add(this);
                return toReturn;
            }
            if (IsOnSegment(intersectionPoints[0], decimalTolerance))
            {
                // Takes the overlap point nearer Point2 and keeps the remainder from it to Point2.
                var onPoint2 = Point2.LengthToPoint(intersectionPoints[0]) < Point2.LengthToPoint(intersectionPoints[1])
                    ? intersectionPoints[0]
                    : intersectionPoints[1];
                var segment1 = NewLineSegment().Point1(onPoint2).Point2(Point2);
                if (!segment1.Point1.Equals(segment1.Point2))
                    toReturn.Add(segment1);
            }
            if (IsOnSegment(intersectionPoints[1], decimalTolerance))
            {
                // Same for the Point1 end: the remainder runs from Point1 to the overlap point
                // nearer it.
                var onPoint1 = Point1.LengthToPoint(intersectionPoints[0]) < Point1.LengthToPoint(intersectionPoints[1])
                    ? intersectionPoints[0]
                    : intersectionPoints[1];
                var segment2 = NewLineSegment().Point1(Point1).Point2(onPoint1);
                if (!segment2.Point1.Equals(segment2.Point2))
                    toReturn.Add(segment2);
            }

            return toReturn;
        }

        /// <summary>
        /// Returns the ends of the overlap of two collinear segments, or an empty list when they
        /// are not parallel, their bounding boxes do not meet, or other's Point1 is not on this
        /// line.
        /// </summary>
        public System.Collections.Generic.IList<Point3D> GetParallelIntersections(LineSegment3D other, int decimalTolerance = 6)
        {
            if (!this.IsParallel(other, decimalTolerance))
                return new System.Collections.Generic.List<Point3D>();
            if (!this.IsBoxIntersecting(other, decimalTolerance))
                return new System.Collections.Generic.List<Point3D>();
            if (!GetLine().IsPointOnLine(other.Point1, decimalTolerance))
                return new System.Collections.Generic.List<Point3D>();


            // Each endpoint of both segments becomes its projection on the unit direction, rounded
            // to decimalTolerance. Sorting the scalars and dropping the smallest and largest
            // leaves the inner two, which bound the overlap. Example: scalars 0, 10 and 3, 5 sort
            // to 0, 3, 5, 10 and leave 3 and 5.
            var direction = Get3DDirection();
            var scalars = new System.Collections.Generic.List<double>();
            var thisScalars = Get1DScalars(direction, decimalTolerance);
            // Base point for turning scalars back into points: Point1 shifted back along the
            // direction by this segment's first scalar; each kept scalar is then added to it as a
            // multiple of the direction.
            var intersectingPoint = direction.DeepCopy().Scale(-thisScalars[0]).Add(Point1);

            scalars.AddRange(thisScalars);
            scalars.AddRange(other.Get1DScalars(direction, decimalTolerance));

            var sortedScalars = scalars.OrderBy(x => x).ToList();
            sortedScalars.RemoveAt(sortedScalars.Count - 1);
            sortedScalars.RemoveAt(0);

            // Segments that only touch leave two nearly equal scalars, and one is dropped so a
            // single point comes back. The count check covers the case where zero-length segments
            // contributed one scalar each and nothing remains after trimming.
            if (1 < sortedScalars.Count && System.Math.Abs(sortedScalars[0] - sortedScalars[1]) < System.Math.Pow(10, -decimalTolerance))
                sortedScalars.RemoveAt(1);

            return sortedScalars
                .Select(x => new Point3D(direction.X, direction.Y, direction.Z)
                                        .Scale(x)
                                        .Add(intersectingPoint))
                .ToList();
        }

        /// <summary>
        /// Each scalar is a distance from Point1 along the unit direction, so 0 gives Point1 and
        /// GetLength() gives Point2; copies keep Point1 and the direction unchanged.
        /// </summary>
        public System.Collections.Generic.IList<Point3D> GetPointFromScalars(System.Collections.Generic.IEnumerable<double> scalarPoints)
        {
            var toReturn = new System.Collections.Generic.List<Point3D>();
            var direction = Get3DDirection();
            foreach (var multiplier in scalarPoints)
            {
                toReturn.Add(Point1.DeepCopy().Add(direction.DeepCopy().Scale(multiplier)));
            }
            return toReturn;
        }

        /// <summary>
        /// Multiplies both endpoints by the factor in place and returns this segment.
        /// </summary>
        public LineSegment3D Scale(double scale)
        {
            Point1.Scale(scale);
            Point2.Scale(scale);
            return this;
        }

        /// <summary>
        /// Uses Point3D's Equals without a tolerance argument.
        /// </summary>
        public bool IsEndPoint(Point3D point)
        {
            return Point1.Equals(point) || Point2.Equals(point);
        }

        public bool IsIntersecting(Line3D line, double tolerance)
        {
            return !(GetIntersection(line, tolerance) is null);
        }

        /// <summary>
        /// Relies on the default tolerances of Line3D.GetIntersection and IsOnSegment; the next
        /// overload passes one tolerance to every step.
        /// </summary>
        public bool IsIntersecting(LineSegment3D otherSegment)
        {
            if (otherSegment == null)
                return false;

            var intersectPoint = Get3DLine().GetIntersection(otherSegment.Get3DLine());
            if (intersectPoint == null)
                return false;
            return IsOnSegment(intersectPoint) && otherSegment.IsOnSegment(intersectPoint);
        }

        public bool IsIntersecting(LineSegment3D otherSegment, double tolerance)
        {
            if (otherSegment == null)
                return false;

            var intersectPoint = Get3DLine().GetIntersection(otherSegment.Get3DLine(), tolerance);
            if (intersectPoint == null)
                return false;
            return IsOnSegment(intersectPoint, tolerance) && otherSegment.IsOnSegment(intersectPoint, tolerance);
        }

        /// <summary>
        /// Dot products of the endpoints with the direction, giving their positions along it. The
        /// HashSet merges equal values, so a zero-length segment or one at right angles to the
        /// direction yields a single scalar.
        /// </summary>
        public System.Collections.Generic.IList<double> Get1DScalars(Point3D direction)
        {
            return new System.Collections.Generic.HashSet<double>() { direction.DotProduct(Point1),
                                                                    direction.DotProduct(Point2) }.ToList();
        }

        /// <summary>
        /// Rounding before the HashSet makes endpoints whose projections agree to decimalTolerance
        /// places count as one.
        /// </summary>
        public System.Collections.Generic.IList<double> Get1DScalars(Point3D direction, int decimalTolerance)
        {
            var point1Scalar = direction.DotProduct(Point1).Round(decimalTolerance);
            var point2Scalar = direction.DotProduct(Point2).Round(decimalTolerance);
            return new System.Collections.Generic.HashSet<double>() { point1Scalar , point2Scalar }.ToList();
        }

        /// <summary>
        /// Maps each endpoint with the quaternion and placement and builds a 2D segment from the
        /// results.
        /// </summary>
        public virtual LineSegment2D TransformGlobalToLocal(Quaternion quaternion, Point3D placement)
        {
            var newPoint1 = Point1.TransformGlobalToLocal(quaternion, placement);
            var newPoint2 = Point2.TransformGlobalToLocal(quaternion, placement);

            return LineSegment2D.NewLineSegment().Point1(newPoint1).Point2(newPoint2);
        }

        /// <summary>
        /// Midpoint: half the length along the unit direction from Point1.
        /// </summary>
        public Point3D GetCenter()
        {
            return Point1.DeepCopy()
                        .Add(Get3DDirection()
                        .Scale(GetLength() / 2));
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Point1, Point2);
        }

        #region ILBoundingBoxes

        /// <summary>
        /// Unit vector pointing from Point1 to Point2.
        /// </summary>
        public Point3D Get3DDirection()
        {
            return new Point3D(Point1, Point2).ConvertToUnitVector();
        }

        #endregion ILBoundingBoxes

        #region ILines3D

        public Line3D Get3DLine()
        {
            return Line3D.NewLine().StartPoint(Point1).EndPoint(Point2);
        }

        /// <summary>
        /// Returns this instance, not a copy.
        /// </summary>
        public LineSegment3D Get3DLineSegment()
        {
            return this;
        }

        #endregion ILines3D

        #region ICloneable

        /// <summary>
        /// New endpoint instances, so changes to either segment do not affect the other.
        /// </summary>
        public LineSegment3D DeepCopy()
        {
            return NewLineSegment().Point1(Point1.DeepCopy()).Point2(Point2.DeepCopy());
        }

        /// <summary>
        /// Shares the endpoint instances with this segment, so in-place transformations on either
        /// segment move both.
        /// </summary>
        public LineSegment3D ShallowCopy()
        {
            return (LineSegment3D)MemberwiseClone();
        }

        #endregion ICloneable

        #region Rotation

        /// <summary>
        /// Rotates both endpoints in place with the quaternion and returns this segment.
        /// </summary>
        public LineSegment3D Rotate(Quaternion quaternion)
        {
            Point1.Rotate(quaternion);
            Point2.Rotate(quaternion);
            return this;
        }

        #endregion Rotation

        /// <summary>
        /// Entry point of the builder; the constructor is internal, so code outside this assembly
        /// starts here.
        /// </summary>
        public static Builder.LineSegment3D.IPoint13DBuilder NewLineSegment() => new Builder.LineSegment3D.LineSegment3DBuilder();
    }
}
