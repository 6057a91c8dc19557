using System;
using Common.FileManagement;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.Builder.Line3D;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl;

namespace Common.Geometry
{
    using Math = System.Math;
    /// <summary>
    ///     Defines the <see cref="Line3D" />
    /// </summary>
    public class Line3D : IFloatingEquatable<Line3D>,
        IEquatable<Line3D>,
        IObjectRotation<Line3D>,
        IStringConverter,
        ICloneable<Line3D>,
        ILine3DExtensions,
        IDirection3D
    {
        #region Properties

        /// <summary>
        ///     Gets the Point
        /// </summary>
        public Point3D Point { get; }

        /// <summary>
        ///     Gets the Direction
        /// </summary>
        public Point3D Direction { get; }

        #endregion

        #region Constructors and Finalizers
        /// <summary>
        ///     Initializes a new instance of the <see cref="Line3D" /> class.
        /// </summary>
        /// <param name="point1">The point1<see cref="Point3D" /></param>
        /// <param name="point2">The point2<see cref="Point3D" /></param>
        internal Line3D(Point3D point1, Point3D point2)
        {
            // The direction is always stored as a unit vector, so the two points must be distinct.
            // Point keeps the caller's first point itself.
            Point = point1;
            Direction = new Point3D(point1, point2).ConvertToUnitVector();
        }

        #endregion

        #region Public Members
        /// <summary>
        ///     The GetPointOnLine
        /// </summary>
        /// <param name="lambda">The lambda<see cref="double" /></param>
        /// <returns>The <see cref="Point3D" /></returns>
        public Point3D GetPointOnLine(double lambda)
        {
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="otherLine">The otherLine<see cref="Line3D" /></param>
        /// <returns>The <see cref="Point3D" /></returns>
        public Point3D GetIntersection(Line3D otherLine)
        {
            return GetIntersection(otherLine, Math.Pow(10, -6));
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="otherLine">The otherLine<see cref="Line3D" /></param>
        /// <param name="tolerance">The tolerance<see cref="double" /></param>
        /// <returns>The <see cref="Point3D" /></returns>
        public Point3D GetIntersection(Line3D otherLine, double tolerance)
        {
            // The cross product of the two directions has near-zero length when the lines are
            // parallel or identical, and then no single intersection point is returned.
            Point3D directionsCrossProduct = Direction.DeepCopy().CrossProduct(otherLine.Direction);
            if (Math.Abs(directionsCrossProduct.GetLength()) < tolerance) return null;

            // The lines can only meet if the cross product of the offset with the other direction
            // is parallel to the directions' cross product, which means they lie in one plane.
            Point3D offsetCrossProduct = new Point3D(Point, otherLine.Point).CrossProduct(otherLine.Direction);
            if (!directionsCrossProduct.IsZero() && offsetCrossProduct.IsParallel(directionsCrossProduct, tolerance))
            {
                // The ratio of the cross-product lengths gives the distance along this line's unit
                // direction to the candidate point; it is negative when the two cross products
                // point opposite ways, i.e. when the point lies behind this line's point.
                double alpha = Math.Sign(offsetCrossProduct.DotProduct(directionsCrossProduct)) * offsetCrossProduct.GetLength() / directionsCrossProduct.GetLength();
                Point3D intersectionPoint = GetPointOnLine(alpha);

                // The candidate is accepted only if it also lies on the other line within the
                // tolerance. Otherwise null is returned.
                if (otherLine.IsPointOnLine(intersectionPoint, tolerance))
                    return intersectionPoint;
            }

            return null;
        }

        /// <summary>
        ///     The IsParallel
        /// </summary>
        /// <param name="otherLine">The otherLine<see cref="Line3D" /></param>
        /// <param name="decimalTolerance">USe MONO precission of 6</param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsParallel(Line3D otherLine, int decimalTolerance = 6)
        {
            return IsParallel(otherLine, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        ///     The IsParallel
        /// </summary>
        /// <param name="otherLine">The otherLine<see cref="Line3D" /></param>
        /// <param name="tolerance">The tolerance<see cref="double" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsParallel(Line3D otherLine, double tolerance)
        {
            if (otherLine == null) return false;
            // Only the directions are compared, so parallel lines at any distance apart return
            // true.
            return Direction.IsParallel(otherLine.Direction, tolerance);
        }

        /// <summary>
        ///     The IsParallel
        /// </summary>
        /// <param name="otherLine">The otherLine<see cref="Line3D" /></param>
        /// <param name="tolerance">The tolerance<see cref="double" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsParallel(ILine3DExtensions otherLine, double tolerance)
        {
            return IsParallel(otherLine.Get3DLine(), tolerance);
        }

        /// <summary>
        ///     The IsParallel
        /// </summary>
        /// <param name="direction">The direction<see cref="Point3D" /></param>
        /// <returns>The <see cref="bool" /></returns>
        /// <param name="decimalTolerance">Use MONO precision of 6</param>
        public bool IsParallel(Point3D direction, int decimalTolerance = 6)
        {
            if (direction == null) return false;

            return Direction.IsParallel(direction, decimalTolerance);
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="plane">The plane<see cref="Plane" /></param>
        /// <returns>The <see cref="Point3D" /></returns>
        public Point3D GetIntersection(Plane plane)
        {
            return plane.GetIntersectionPoint(this, 6);
        }

        /// <summary>
        ///     Tests the point if its on this line
        /// </summary>
        /// <param name="point">The point<see cref="Point3D" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsPointOnLine(Point3D point)
        {
            return IsPointOnLine(point, Math.Pow(10, -6));
        }

        /// <summary>
        ///     Tests the point if its on this line
        /// </summary>
        /// <param name="point">The point<see cref="Point3D" /></param>
        /// <param name="decimalTolerance">The tolerance should use a int base of 10^-x</param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsPointOnLine(Point3D point, int decimalTolerance)
        {
            return IsPointOnLine(point, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        ///     Tests the point if its on this line
        /// </summary>
        /// <param name="point">The point<see cref="Point3D" /></param>
        /// <param name="tolerance">The tolerance<see cref="double" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsPointOnLine(Point3D point, double tolerance)
        {
            if (point == null) return false;

            // The distance is never negative, so this is a strict "less than tolerance" test. A
            // point exactly at the tolerance is not on the line.
            return Math.Abs(DistanceToPoint(point)) < tolerance;
        }

        /// <summary>
        ///     The DistanceToPoint
        /// </summary>
        /// <param name="point">The point<see cref="Point3D" /></param>
        /// <returns>The <see cref="double" /></returns>
        public double DistanceToPoint(Point3D point)
        {
            // The length of the cross product of the offset with a unit direction equals the
            // perpendicular distance.
            return new Point3D(point, Point).CrossProduct(Direction).GetLength();
        }

        /// <summary>
        ///     The NearestPointOnLine
        /// </summary>
        /// <param name="point">The point<see cref="Point3D" /></param>
        /// <returns>The <see cref="Point3D" /></returns>
        public Point3D NearestPointOnLine(Point3D point)
        {
            Point3D vectorFromPointToLinePoint = new Point3D(Point, point);
            double scalar = Direction.DotProduct(vectorFromPointToLinePoint);
            // This projects onto the line. Example: Point (0,0,0), Direction (1,0,0), point
            // (3,4,5) gives (3,0,0).
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(scalar));
        }

        /// <summary>
        ///     The NearestLineSegmentOnLine
        /// </summary>
        /// <param name="lineSegment3D">The lineSegment3D<see cref="LineSegment3D" /></param>
        /// <returns>The <see cref="LineSegment3D" /></returns>
        public LineSegment3D NearestLineSegmentOnLine(LineSegment3D lineSegment3D)
        {
            // Each end is projected separately, so a segment perpendicular to the line collapses
            // to one point.
            return LineSegment3D.NewLineSegment()
                .Point1(NearestPointOnLine(lineSegment3D.Point1))
                .Point2(NearestPointOnLine(lineSegment3D.Point2));
        }

        /// <summary>
        ///     The PerpendicularVectorFromPointToLine
        /// </summary>
        /// <param name="point">The point<see cref="Point3D" /></param>
        /// <returns>The <see cref="Point3D" /></returns>
        public Point3D PerpendicularVectorFromPointToLine(Point3D point)
        {
            // The vector runs from the foot of the perpendicular to the point, and its length
            // equals DistanceToPoint.
            return new Point3D(NearestPointOnLine(point), point);
        }

        #endregion

        #region ICloneable

        /// <summary>
        ///     The Equals
        /// </summary>
        /// <param name="other">The other<see cref="Line3D" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool Equals(Line3D other)
        {
            if (other == null) return false;
            // Same rule as the tolerance overloads with six decimals: the directions must be
            // parallel and the other point must lie on this line.
            return Direction.IsParallel(other.Direction, 6) && IsPointOnLine(other.Point);
        }

        /// <summary>
        ///     The Equals
        /// </summary>
        /// <param name="other">The other<see cref="Line3D" /></param>
        /// <param name="decimalTolerance">The decimalTolerance<see cref="int" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool Equals(Line3D other, int decimalTolerance)
        {
            if (other == null) return false;
            return Direction.IsParallel(other.Direction, decimalTolerance) &&
                   IsPointOnLine(other.Point, decimalTolerance);
        }

        /// <summary>
        ///     The Equals
        /// </summary>
        /// <param name="other">The other<see cref="Line3D" /></param>
        /// <param name="tolerance">The tolerance<see cref="double" />Use the value of 10^-n</param>
        /// <returns>The <see cref="bool" /></returns>
        public bool Equals(Line3D other, double tolerance)
        {
            if (other == null) return false;
            return Direction.IsParallel(other.Direction, tolerance) && IsPointOnLine(other.Point, tolerance);
        }

        /// <summary>
        ///     The GetLine2D
        /// </summary>
        /// <returns>The <see cref="Line2D" /></returns>
        public Line2D GetLine2D()
        {
            return Line2D.NewLine().StartPoint((Point2D)Point.DeepCopy()).Direction((Point2D)Direction.DeepCopy());
        }

        /// <summary>
        ///     The Rotate
        /// </summary>
        /// <param name="quaternion">The quaternion<see cref="Quaternion" /></param>
        /// <returns>The <see cref="Line3D" /></returns>
        public Line3D Rotate(Quaternion quaternion)
        {
            // Both the direction and the point are rotated in place, so the line turns about the
            // origin, not about its own point.
            Direction.Rotate(quaternion);
            Point.Rotate(quaternion);
            return this;
        }

        /// <summary>
        ///     The DeepCopy
        /// </summary>
        /// <returns>The <see cref="Line3D" /></returns>
        public Line3D DeepCopy()
        {
            return NewLine().StartPoint(Point.DeepCopy()).Direction(Direction.DeepCopy());
        }

        /// <summary>
        ///     The ShallowCopy
        /// </summary>
        /// <returns>The <see cref="Line3D" /></returns>
        public Line3D ShallowCopy()
        {
            return (Line3D)MemberwiseClone();
        }

        #endregion

        #region SpecialInitializations

        /// <summary>
        ///     The NewLine
        /// </summary>
        /// <returns>The <see cref="IStart3DPointBuilder{ILine3DDirectionBuilder}" /></returns>
        public static IStart3DPointBuilder<ILine3DDirectionBuilder> NewLine()
        {
            return new Line3DBuilder();
        }

        #endregion

        #region ToString

        /// <summary>
        ///     The GetStringMessage
        /// </summary>
        /// <returns>The <see cref="string" /></returns>
        public string GetStringMessage()
        {
            return "Point = " + Point.GetStringMessage() + "; " +
                   "Direction = " + Direction.GetStringMessage();
        }

        /// <summary>
        ///     The ToString
        /// </summary>
        /// <returns>The <see cref="string" /></returns>
        public override string ToString()
        {
            // The second point is Point + Direction, one unit along the line.
            return string.Format("new {0}({1}, {2})", nameof(Line3D), Point, Point.DeepCopy().Add(Direction));
        }


        #endregion
        
        #region IDirection3D
        public Point3D Get3DDirection()
        {
            return Direction;
        }

        #endregion   

        #region ILine3DExtensions
        public Line3D Get3DLine()
        {
            // This returns this instance itself, so changes through the result affect this line.
            return this;
        }
        #endregion
    }
}
