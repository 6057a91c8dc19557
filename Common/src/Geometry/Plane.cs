/*
 * Models an infinite plane as a point on it plus a normal vector, and tests how points,
 * directions, lines, segments and other planes relate to it. Almost every test reduces to a dot
 * product with the normal compared against a tolerance. The int overloads turn decimal places into
 * 10 to the minus that power and call the double overloads. Line and segment intersections solve
 * for the line parameter, and the segment versions then limit the result with
 * LineSegment3D.IsOnSegment. Rotate changes the stored point and normal in place, and the parallel
 * and horizontal tests compare against 1, so they expect a unit normal.
 */
namespace Common.Geometry
{
    public sealed class Plane : global::Common.InversionOfControl.IFloatingEquatable<Plane>, System.IEquatable<Plane>, global::Common.FileManagement.ICloneable<Plane>,
        global::Common.Interfaces.Geometry.IObjectRotation<Plane>, global::Common.Interfaces.Geometry.Dimensions3D.IPlaneExtension
    {
        public Point3D Point { get; }
        public Point3D NormalVector3D { get; }

        /// <summary>
        /// Stores the given instances without copying, so later in-place changes to them also move
        /// this plane.
        /// </summary>
        internal Plane(Point3D point, Point3D normalVector3D)
        {
            Point = point;
            NormalVector3D = normalVector3D;
        }
        /// <summary>
        /// The normal is the quaternion's forward vector.
        /// </summary>
        internal Plane(Point3D point, Quaternion quaternion)
        {
            Point = point;
            NormalVector3D = quaternion.GetForwardVector();
        }

        #region IPlaneExtension

        public bool IsOnPlane(Point3D point, Point3D direction, int decimalTolerance = 6)
        {
            return IsOnPlane(point, direction, System.Math.Pow(10, -decimalTolerance));
        }
        /// <summary>
        /// Null arguments give false. The point test uses a fixed 4 decimal places (0.0001), while
        /// tolerance applies only to the direction, which must be at right angles to the normal.
        /// </summary>
        public bool IsOnPlane(Point3D point, Point3D direction, double tolerance)
        {
            if (point is null || direction is null)
                return false;

            return IsPointOnPlane(point, 4) && IsDirectionPerpendicularToPlane(direction, tolerance);
        }

        public bool IsOnPlane(Line3D line, int decimalTolerance = 6)
        {
            return IsOnPlane(line, System.Math.Pow(10, -decimalTolerance));
        }
        /// <summary>
        /// A line lies in the plane when its point is on the plane (at 4 decimals) and its
        /// direction is at right angles to the normal.
        /// </summary>
        public bool IsOnPlane(Line3D line, double tolerance)
        {
            if (line is null)
                return false;

            return IsPointOnPlane(line.Point, 4) && IsDirectionPerpendicularToPlane(line.Direction, tolerance);
        }

        /// <summary>
        /// Accepts anything that yields a Line3D, such as a LineSegment3D, and tests that infinite
        /// line.
        /// </summary>
        public bool IsOnPlane(global::Common.Interfaces.Geometry.Dimensions3D.ILine3DExtensions lineSegment, int decimalTolerance = 6)
        {
            return IsOnPlane(lineSegment.Get3DLine(), decimalTolerance);
        }
        public bool IsOnPlane(global::Common.Interfaces.Geometry.Dimensions3D.ILine3DExtensions lineSegment, double tolerance)
        {
            return IsOnPlane(lineSegment.Get3DLine(), tolerance);
        }

        /// <summary>
        /// This returns true when the line direction is not perpendicular to the normal, meaning
        /// the line crosses the plane, and false when the line is parallel to the plane.
        /// </summary>
        public bool IsIntersectingPlane(Line3D line, int decimalTolerance = 6)
        {
            return !(line is null) && !IsDirectionPerpendicularToPlane(line, decimalTolerance);
        }
        public bool IsIntersectingPlane(Line3D line, double tolerance)
        {
            return !(line is null) && !IsDirectionPerpendicularToPlane(line.Direction, tolerance);
        }

        /// <summary>
        /// For a segment, the crossing must also fall between its endpoints, so a segment parallel
        /// to the plane or ending short of it gives false.
        /// </summary>
        public bool IsIntersectingPlane(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            return !(lineSegment3D is null) && !(GetIntersectionPoint(lineSegment3D, decimalTolerance) is null);
        }
        public bool IsIntersectingPlane(LineSegment3D lineSegment3D, double tolerance)
        {
            return !(lineSegment3D is null) && !(GetIntersectionPoint(lineSegment3D, tolerance) is null);
        }

        /// <summary>
        /// Builds a segment from the two points and applies the segment test, so the crossing must
        /// lie between them.
        /// </summary>
        public bool IsIntersectingPlane(Point3D firstPointOfLineSegment, Point3D secondPointOfLineSegment, int decimalTolerance = 6)
        {
            var segment = LineSegment3D.NewLineSegment().Point1(firstPointOfLineSegment).Point2(secondPointOfLineSegment);
            return IsIntersectingPlane(segment, decimalTolerance);
        }

        public Point3D GetIntersectionPoint(Line3D line, int decimalTolerance = 6)
        {
            return GetIntersectionPoint(line, System.Math.Pow(10, -decimalTolerance));
        }
        /// <summary>
        /// Returns null when the line runs along the plane. Otherwise scalor is the parameter t
        /// that solves n·(linePoint + t·direction) = n·planePoint, so t = (n·planePoint −
        /// n·linePoint) / (n·direction). The parallel check runs first, so the denominator is at
        /// least the tolerance. Example: a plane through (0,0,2) with normal (0,0,1) and a line
        /// from the origin with direction (0,0,1) give t = (2 − 0) / 1 = 2.
        /// </summary>
        public Point3D GetIntersectionPoint(Line3D line, double tolerance)
        {
            if (IsDirectionPerpendicularToPlane(line.Direction, tolerance))
                return null;

            var planeDirecitonDotProduct = NormalVector3D.DotProduct(line.Direction);
            var scalor = (NormalVector3D.DotProduct(Point) - NormalVector3D.DotProduct(line.Point)) / planeDirecitonDotProduct;
            return line.GetPointOnLine(scalor);
        }

        /// <summary>
        /// YES selects 4 decimal places (0.0001); any other value selects 6.
        /// </summary>
        public Point3D GetIntersectionPoint(Line3D line, UsePointOnLinePrecision usePointOnLinePrecision)
        {
            return GetIntersectionPoint(line, usePointOnLinePrecision == UsePointOnLinePrecision.YES ? 4 : 6);
        }

        /// <summary>
        /// Intersects the infinite line first, then keeps the point only if it lies on the segment
        /// at the same tolerance.
        /// </summary>
        public Point3D GetIntersectionPoint(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            var point = GetIntersectionPoint(lineSegment3D.Get3DLine(), decimalTolerance);
            if (point is null)
                return null;
            if (lineSegment3D.IsOnSegment(point, decimalTolerance))
                return point;
            return null;
        }
        public Point3D GetIntersectionPoint(LineSegment3D lineSegment3D, double tolerance)
        {
            var point = GetIntersectionPoint(lineSegment3D.Get3DLine(), tolerance);
            if (point is null)
                return null;
            if (lineSegment3D.IsOnSegment(point, tolerance))
                return point;
            return null;
        }

        /// <summary>
        /// The line through both points is infinite, so the result can lie outside the stretch
        /// between them; it is null when the line runs along the plane.
        /// </summary>
        public Point3D GetIntersectingPointOnPlaneBetweenPoints(Point3D point1, Point3D point2)
        {
            var line = Line3D.NewLine().StartPoint(point1).EndPoint(point2);
            return GetIntersectionPoint(line);
        }

        /// <summary>
        /// Returns null for parallel planes at the default 6 decimals, including coincident ones.
        /// The line direction is the cross product of the two normals. The start point solves n1·x
        /// = n1·p1, n2·x = n2·p2 and d·x = 0, so it is the line's point nearest the origin.
        /// Example: normal (0,0,1) through the origin and normal (1,0,0) through (1,0,0) give d =
        /// (0,1,0), numerator (1,0,0), determinant 1 and start point (1,0,0).
        /// </summary>
        public Line3D GetLineIntersectingPlanes(Plane otherPlane)
        {
            if (IsPlaneParallel(otherPlane.NormalVector3D))
                return null;

            var lineDirection = NormalVector3D.DeepCopy().CrossProduct(otherPlane.NormalVector3D);

            //https://mathworld.wolfram.com/Plane-PlaneIntersection.html
            var matrix = new global::Common.Math.Matrix3X3(NormalVector3D, otherPlane.NormalVector3D, lineDirection);

            //(a c x p - d c x q - l x q p.c + l x p p.d - q x p q.d)/(c.(l x q))
            var adjointMatrix = lineDirection.DeepCopy().CrossProduct(otherPlane.NormalVector3D).DeepCopy().Scale(-NormalVector3D.DotProduct(Point));
            // Add is called as a statement, so it changes adjointMatrix itself and completes the
            // numerator.
            adjointMatrix.Add(NormalVector3D.DeepCopy().CrossProduct(lineDirection).DeepCopy().Scale(-otherPlane.NormalVector3D.DotProduct(otherPlane.Point)));

            // The determinant of n1, n2 and d equals the squared length of n1 × n2, so it is zero
            // only for parallel normals, which the check above rejects.
            var point = adjointMatrix.Scale(1 / matrix.Determinant());

            return Builder.GeometryBuilder.Line3D().StartPoint(point).Direction(lineDirection);
        }

        /// <summary>
        /// Same construction, with the given tolerance for the parallel test.
        /// </summary>
        public Line3D GetLineIntersectingPlanes(Plane otherPlane, double tolerance)
        {
            if (IsPlaneParallel(otherPlane.NormalVector3D, tolerance))
                return null;

            var lineDirection = NormalVector3D.DeepCopy().CrossProduct(otherPlane.NormalVector3D);

            //https://mathworld.wolfram.com/Plane-PlaneIntersection.html
            var matrix = new global::Common.Math.Matrix3X3(NormalVector3D, otherPlane.NormalVector3D, lineDirection);

            //(a c x p - d c x q - l x q p.c + l x p p.d - q x p q.d)/(c.(l x q))
            var adjointMatrix = lineDirection.DeepCopy().CrossProduct(otherPlane.NormalVector3D).DeepCopy().Scale(-NormalVector3D.DotProduct(Point));
            adjointMatrix.Add(NormalVector3D.DeepCopy().CrossProduct(lineDirection).DeepCopy().Scale(-otherPlane.NormalVector3D.DotProduct(otherPlane.Point)));

            var point = adjointMatrix.Scale(1 / matrix.Determinant());

            return Builder.GeometryBuilder.Line3D().StartPoint(point).Direction(lineDirection);
        }

        public bool IsPointOnPlane(Point3D pointToCheck, int decimalTolerance = 5)
        {
            return IsPointOnPlane(pointToCheck, System.Math.Pow(10, -decimalTolerance));
        }
        /// <summary>
        /// Null gives false. The method measures n·(point − planePoint), which is the signed
        /// distance when the normal has unit length, and subtracts on a copy so the argument is not
        /// moved. The int overload defaults to 5 decimals, or 0.00001.
        /// </summary>
        public bool IsPointOnPlane(Point3D pointToCheck, double tolerance)
        {
            if (pointToCheck is null)
                return false;
            return System.Math.Abs(NormalVector3D.DotProduct(pointToCheck.DeepCopy().Subtract(Point))) < tolerance;
        }

        /// <summary>
        /// Parallel when |n·m| is within tolerance of 1, which holds for unit normals pointing the
        /// same or opposite ways; (0,0,1) and (0,0,−1) count as parallel.
        /// </summary>
        public bool IsPlaneParallel(Point3D normalVector3DToCheck, double tolerance)
        {
            return System.Math.Abs(System.Math.Abs(normalVector3DToCheck.DotProduct(NormalVector3D)) - 1) < tolerance;

        }
        public bool IsPlaneParallel(Point3D normalVector3DToCheck, int decimalTolerance = 6)
        {
            return IsPlaneParallel(normalVector3DToCheck, System.Math.Pow(10, -decimalTolerance));
        }

        public bool IsPlaneParallel(Plane otherPlane, double tolerance)
        {
            return IsPlaneParallel(otherPlane.NormalVector3D, tolerance);
        }
        public bool IsPlaneParallel(Plane otherPlane, int decimalTolerance = 6)
        {
            return IsPlaneParallel(otherPlane, System.Math.Pow(10, -decimalTolerance));
        }

        public bool IsDirectionPerpendicularToPlane(Point3D direction, int decimalTolerance = 6)
        {
            return IsDirectionPerpendicularToPlane(direction, System.Math.Pow(10, -decimalTolerance));
        }
        /// <summary>
        /// True when the direction is at right angles to the normal, that is, it runs along the
        /// plane; a line with such a direction never crosses it.
        /// </summary>
        public bool IsDirectionPerpendicularToPlane(Point3D direction, double tolerance)
        {
            return System.Math.Abs(NormalVector3D.DotProduct(direction)) < tolerance;
        }

        public bool IsDirectionPerpendicularToPlane(global::Common.Interfaces.Geometry.Dimensions3D.IDirection3D direction, int decimalTolerance = 6)
        {
            return IsDirectionPerpendicularToPlane(direction.Get3DDirection(), decimalTolerance);
        }
        public bool IsDirectionPerpendicularToPlane(global::Common.Interfaces.Geometry.Dimensions3D.IDirection3D direction, double tolerance)
        {
            return IsDirectionPerpendicularToPlane(direction.Get3DDirection(), tolerance);
        }

        /// <summary>
        /// Uses the line's Direction as stored, while the segment overload below uses the segment's
        /// unit direction.
        /// </summary>
        public bool IsDirectionPerpendicularToPlane(Line3D line, int decimalTolerance = 6)
        {
            return System.Math.Abs(NormalVector3D.DotProduct(line.Direction)) < System.Math.Pow(10, -decimalTolerance);
        }

        public bool IsDirectionPerpendicularToPlane(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            return System.Math.Abs(NormalVector3D.DotProduct(lineSegment3D.Get3DDirection())) < System.Math.Pow(10, -decimalTolerance);
        }

        public bool IsLineIntersectingPlane(Line3D line, int decimalTolerance = 6)
        {
            return IsLineIntersectingPlane(line, System.Math.Pow(10, -decimalTolerance));
        }
        /// <summary>
        /// Only the direction matters here: any line not running along the plane crosses it
        /// somewhere.
        /// </summary>
        public bool IsLineIntersectingPlane(Line3D line, double tolerance)
        {
            return !IsDirectionPerpendicularToPlane(line.Direction, tolerance);
        }

        /// <summary>
        /// The crossing must also lie on the segment.
        /// </summary>
        public bool IsLineIntersectingPlane(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            var point = GetIntersectionPoint(lineSegment3D.Get3DLine(), decimalTolerance);
            if (point is null)
                return false;
            return lineSegment3D.IsOnSegment(point, decimalTolerance);
        }
        #endregion IPlaneExtension

        #region IFloatingEquatable

        public bool Equals(Plane other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// Planes are equal when other's point lies on this plane (fixed at 4 decimals here) and
        /// the normals are parallel, so different points on one plane and opposite normals both
        /// compare equal.
        /// </summary>
        public bool Equals(Plane other, int decimalTolerance)
        {
            if (other is null)
                return false;
            return IsPointOnPlane(other.Point, 4) && IsPlaneParallel(other.NormalVector3D, decimalTolerance);
        }

        /// <summary>
        /// Unlike the int overload, the one tolerance applies to both tests.
        /// </summary>
        public bool Equals(Plane other, double tolerance)
        {
            if (other is null)
                return false;
            return IsPointOnPlane(other.Point, tolerance) && IsPlaneParallel(other.NormalVector3D, tolerance);
        }

        #endregion IFloatingEquatable

        #region ICloneable

        /// <summary>
        /// Copies point and normal, so rotating the copy leaves this plane alone.
        /// </summary>
        public Plane DeepCopy()
        {
            return new Plane(Point.DeepCopy(), NormalVector3D.DeepCopy());
        }

        /// <summary>
        /// Shares the point and normal instances, so Rotate on either plane changes both.
        /// </summary>
        public Plane ShallowCopy()
        {
            return (Plane)MemberwiseClone();
        }

        #endregion ICloneable

        #region Rotation

        /// <summary>
        /// Rotates the stored point and normal in place; since the constructor kept the caller's
        /// references, those vectors turn as well.
        /// </summary>
        public Plane Rotate(Quaternion quaternion)
        {
            Point.Rotate(quaternion);
            NormalVector3D.Rotate(quaternion);

            return this;
        }

        #endregion Rotation

        public Plane GetPlane()
        {
            return this;
        }

        /// <summary>
        /// Builds a quaternion from two vectors chosen by the plane's orientation. Vertical planes
        /// pass Z × normal and the Z axis. Horizontal planes pass the X axis and X × Z = (0,−1,0),
        /// ignoring the normal's sign. Other planes pass normal × (X × normal) and then X × normal.
        /// </summary>
        public Quaternion GetSimplestQuaternion()
        {
            if (IsVerticalPlane())
            {
                var toReturn = new Point3D(0, 0, 1);
                return new Quaternion(toReturn.DeepCopy().CrossProduct(NormalVector3D), toReturn);
            }
            if (IsHorizontalPlane())
            {
                var forward = new Point3D(1, 0, 0);
                var up = forward.DeepCopy().CrossProduct(new Point3D(0, 0, 1));
                return new Quaternion(forward, up);
            }
            var forwardVector = new Point3D(1, 0, 0).CrossProduct(NormalVector3D);

            var right = NormalVector3D.DeepCopy().CrossProduct(forwardVector);
            return new Quaternion(right, forwardVector);
        }

        public static Builder.Plane.IPointOnPlaneBuilder NewPlane()
        {
            return Builder.GeometryBuilder.Plane();
        }

        /// <summary>
        /// Horizontal when the normal's |Z| is within 0.000001 of 1, so normals (0,0,1) and
        /// (0,0,−1) both qualify.
        /// </summary>
        public bool IsHorizontalPlane()
        {
            return System.Math.Abs(System.Math.Abs(NormalVector3D.Z) - 1) < System.Math.Pow(10, -6);
        }

        /// <summary>
        /// Vertical when the normal's Z is within 0.000001 of 0.
        /// </summary>
        public bool IsVerticalPlane()
        {
            return System.Math.Abs(System.Math.Abs(NormalVector3D.Z)) < System.Math.Pow(10, -6);
        }
    }
}
