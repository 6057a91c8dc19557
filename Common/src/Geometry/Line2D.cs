using System;
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Geometry.Intersection;
using Common.Geometry.IsOn;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl;

namespace Common.Geometry
{
    using Math = System.Math;
    /// <summary>
    ///     Defines the <see cref="Line2D" />
    /// </summary>
    public sealed class Line2D : ILine2D<Line2D, Line3D>,
        IDirection<Point2D>,
        IDistance<Point2D>,
        IGeometry2D<Line2D>,
        IFloatingEquatable<Line2D>,
        IEquatable<Line2D>,
        IAddSubtractPoint<Line2D, Point2D>,
        ICloneable<Line2D>,

        IBox2DExtension,
        IGlobalTransformation<Line3D>,

        IIntersections2D<Point2D>,

        ILineRayIntersectionCount
    {
        #region Properties

        /// <summary>
        ///     Gets the Point
        /// </summary>
        public Point2D Point { get; }

        /// <summary>
        ///     Gets the Direction
        /// </summary>
        public Point2D Direction { get; }

        #endregion

        #region Constructors and Finalizers
        /// <summary>
        ///     Initializes a new instance of the <see cref="Line2D" /> class.
        /// </summary>
        /// <param name="point1">The point1<see cref="Point2D" /></param>
        /// <param name="point2">The point2<see cref="Point2D" /></param>
        internal Line2D(Point2D point1, Point2D point2)
        {
            // The direction is always stored as a unit vector, so the two points must be distinct.
            // Point keeps the caller's first point itself, not a copy.
            Point = point1;
            Direction = new Point2D(point1, point2).ConvertToUnitVector();
        }

        #endregion

        #region Public Members

        /// <summary>
        ///     The GetLambdaToNearestPoint
        /// </summary>
        /// <param name="point">The point<see cref="Point2D" /></param>
        /// <returns>The <see cref="double" /></returns>
        public double GetLambdaToNearestPoint(Point2D point)
        {
            // The parameter is recovered from whichever coordinate of the unit direction is not
            // near zero. If X is near zero, Y is close to ±1, so the second division is well
            // conditioned. Example: Point (0,0), Direction (0.6,0.8), nearest (3,4) gives lambda =
            // 3/0.6 = 5.
            Point2D nearestPoint = NearestPointOnLine(point);
            if (Math.Pow(10, -12) < Math.Abs(Direction.X))
                return (nearestPoint.X - Point.X) / Direction.X;
            return (nearestPoint.Y - Point.Y) / Direction.Y;
        }

        /// <summary>
        ///     The GetPointOnLine
        /// </summary>
        /// <param name="lambda">The lambda<see cref="double" /></param>
        /// <returns>The <see cref="Point2D" /></returns>
        public Point2D GetPointOnLine(double lambda)
        {
            // The result is Point + lambda·Direction. Because Direction has unit length, lambda is
            // the signed distance from Point. Both operands are copied so the line itself stays
            // unchanged.
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }

        /// <summary>
        ///     The GetYAtXLocation
        /// </summary>
        /// <param name="x">The x<see cref="double" /></param>
        /// <returns>The <see cref="double" /></returns>
        public double GetYAtXLocation(double x)
        {
            // special case for vertical lines
            if (Math.Abs(Direction.X) < Math.Pow(10, -6))
                return double.NaN;

            // Example: Point (1,0), Direction (0.6,0.8), x = 4 gives lambda = 5 and y = 4.
            double lambda = (x - Point.X) / Direction.X;
            return GetPointOnLine(lambda).Y;
        }

        /// <summary>
        ///     The GetXAtYLocation
        /// </summary>
        /// <param name="y">The y<see cref="double" /></param>
        /// <returns>The <see cref="double" /></returns>
        public double GetXAtYLocation(double y)
        {
            //special case for horizontal lines
            if (Math.Abs(Direction.Y) < Math.Pow(10, -6))
                return double.NaN;

            // Example: Point (0,1), Direction (0.8,0.6), y = 4 gives lambda = 5 and x = 4.
            double lambda = (y - Point.Y) / Direction.Y;
            return GetPointOnLine(lambda).X;
        }

        /// <summary>
        ///     The DistanceToPoint
        /// </summary>
        /// <param name="point">The point<see cref="Point2D" /></param>
        /// <returns>The <see cref="double" /></returns>
        public double DistanceToPoint(Point2D point)
        {
            // This is the length of the perpendicular part of the offset, so it is never negative.
            return GetVectorFromLineToPoint(point).GetLength();
        }

        /// <summary>
        ///     The NearestPointOnLine
        /// </summary>
        /// <param name="point">The point<see cref="Point2D" /></param>
        /// <returns>The <see cref="Point2D" /></returns>
        public Point2D NearestPointOnLine(Point2D point)
        {
            // This projects the point onto the line using the dot product with the unit direction.
            // Example: Point (0,0), Direction (1,0), point (3,4) gives (3,0).
            Point2D vectorFromPointToLinePoint = new Point2D(Point, point);
            double scalar = Direction.DotProduct(vectorFromPointToLinePoint);
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(scalar));
        }

        /// <summary>
        ///     The GetVectorFromLineToPoint
        /// </summary>
        /// <param name="point">The point<see cref="Point2D" /></param>
        /// <returns>The <see cref="Point2D" /></returns>
        public Point2D GetVectorFromLineToPoint(Point2D point)
        {
            // The vector from the given point to Point, minus its component along Direction,
            // leaves only the perpendicular part. The result points from the given point toward
            // the line. Example with line y = 0 and point (3,4): (-3,-4) − (-3,0) = (0,-4).
            Point2D vectorFromPointToLinePoint = new Point2D(point, Point);
            return vectorFromPointToLinePoint.Subtract(Direction.DeepCopy()
                .Scale(vectorFromPointToLinePoint.DeepCopy().DotProduct(Direction)));
        }

        /// <summary>
        ///     The Add
        /// </summary>
        /// <param name="pointToAdd">The pointToAdd<see cref="Point2D" /></param>
        /// <returns>The <see cref="Line2D" /></returns>
        public Line2D Add(Point2D pointToAdd)
        {
            // This shifts the line by changing its stored point in place and returns the same
            // instance. The direction is unchanged.
            Point.Add(pointToAdd);
            return this;
        }

        /// <summary>
        ///     The Subtract
        /// </summary>
        /// <param name="pointToSubtract">The pointToSubtract<see cref="Point2D" /></param>
        /// <returns>The <see cref="Line2D" /></returns>
        public Line2D Subtract(Point2D pointToSubtract)
        {
            Point.Subtract(pointToSubtract);
            return this;
        }

        /// <summary>
        ///     The GetBoundingBox2D
        /// </summary>
        /// <returns>The <see cref="BoundingBox2D" /></returns>
        public BoundingBox2D GetBoundingBox2D()
        {
            // A vertical or horizontal line gets a zero-width box spanning the whole axis. Any
            // other slope covers the entire plane, because an infinite line has no finite extent.
            if (Math.Abs(Direction.X) < Math.Pow(10, -20))
                return new BoundingBox2D(new Point2D(Point.X, double.MinValue), new Point2D(Point.X, double.MaxValue));
            if (Math.Abs(Direction.Y) < Math.Pow(10, -20))
                return new BoundingBox2D(new Point2D(double.MinValue, Point.Y), new Point2D(double.MaxValue, Point.Y));
            return new BoundingBox2D(new Point2D(double.MinValue, double.MinValue),
                new Point2D(double.MaxValue, double.MaxValue));
        }
        #endregion
        
        #region ILineDirection
        public Point2D GetDirection()
        {
            return Direction;
        }
        
        #endregion

        #region Icloneable

        /// <summary>
        ///     The Equals Method
        /// </summary>
        /// <param name="other">The other<see cref="Line2D" /> instance to compare</param>
        /// <returns>True if both point and direction are equal by Floating Point tolerance</returns>
        public bool Equals(Line2D other)
        {
            // Six decimal places, i.e. a tolerance of 1e-6.
            return Equals(other, 6);
        }


        /// <summary>
        ///     The Equals Method
        ///     compares the floating points and tolerance with the int decimaltolerance
        /// </summary>
        /// <param name="other">The other<see cref="Line2D" /> instance to compare</param>
        /// <param name="decimalTolerance">Uses the 10^-decimalTolerance as tolerance for the floating point comparison</param>
        /// <returns>True if both point and direction are equal by the defined floating point tolerance</returns>
        public bool Equals(Line2D other, int decimalTolerance)
        {
            if (other == null) return false;

            // Two lines count as equal when their directions are parallel and the other line's
            // point lies on this line. Their stored start points may therefore differ.
            if (!Direction.IsParallel(other.Direction, decimalTolerance)) return false;

            return this.IsOn(other.Point).Tolerance(decimalTolerance);
        }

        /// <summary>
        ///     The Equals Method
        ///     compares the floating points doubles and tolerance
        /// </summary>
        /// <param name="other">The other<see cref="Line2D" /> instance to compare</param>
        /// <param name="tolerance">The tolerance<see cref="double" /></param>
        /// <returns>True if both point and direction are equal by the defined floating point tolerance</returns>
        public bool Equals(Line2D other, double tolerance)
        {
            if (other == null) return false;

            if (!Direction.IsParallel(other.Direction, tolerance)) return false;

            return this.IsOn(other.Point).Tolerance(tolerance);
        }

        /// <summary>
        ///     The LocationToLine
        /// </summary>
        /// <param name="point">The point<see cref="Point2D" /></param>
        /// <returns>The <see cref="Enum.LocationToLine" /></returns>
        public Enum.LocationToLine LocationToLine(Point2D point)
        {
            // The sign of the determinant of Direction with the vector from Point to the point
            // decides the side. Values within 1e-6 of zero count as on the line.
            double determinant = Direction.Determinant(new Point2D(Point, point));

            if (Math.Abs(determinant) < Math.Pow(10, -6))
                return Enum.LocationToLine.OnLine;

            if (determinant > 0)
                return Enum.LocationToLine.Left;

            if (determinant < 0)
                return Enum.LocationToLine.Right;

            // This is reached only when the determinant is NaN, since every comparison with NaN is
            // false.
            return Enum.LocationToLine.OnLine;
        }

        /// <summary>
        ///     The Offset
        /// </summary>
        /// <param name="offset">The offset<see cref="double" /></param>
        /// <returns>The <see cref="Line2D" /></returns>
        public Line2D Offset(double offset)
        {
            // A positive offset moves the line toward the counterclockwise normal and a negative
            // one toward the other side. The line is changed in place.
            Point2D normal = Direction.DeepCopy().GetPerpendicularCounterClockwise();
            Point.Add(normal.Scale(offset));
            return this;
        }

        /// <summary>
        ///     The TransformLocalToGlobal
        /// </summary>
        /// <param name="quaternion">The quaternion<see cref="Quaternion" /></param>
        /// <param name="placement">The placement<see cref="Point3D" /></param>
        /// <returns>The <see cref="Line3D" /></returns>
        public Line3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            // Two points one unit apart (lambda 0 and 1) are mapped and the 3D line is built
            // through them. This avoids transforming the direction vector separately from the
            // placement.
            Point3D startPoint = Point.TransformLocalToGlobal(quaternion, placement);
            Point3D endPoint = GetPointOnLine(1).TransformLocalToGlobal(quaternion, placement);
            return Line3D.NewLine().StartPoint(startPoint).EndPoint(endPoint);
        }

        /// <summary>
        ///     The AbsoluteDistanceToLine
        /// </summary>
        /// <param name="points">The points<see cref="IEnumerable{Point2D}" /></param>
        /// <returns>The <see cref="IEnumerable{double}" /></returns>
        public IEnumerable<double> AbsoluteDistanceToLine(IEnumerable<Point2D> points)
        {
            List<double> absDistances = new List<double>();
            foreach (Point2D point2D in points)
            {
                // This is the vertical gap to the line at the same x, not the perpendicular
                // distance. Example: for y = x and point (2,5) it gives 3, not about 2.12. A
                // near-vertical line makes yAtX NaN, so that entry is NaN.
                double yAtX = GetYAtXLocation(point2D.X);
                absDistances.Add(Math.Abs(point2D.Y - yAtX));
            }

            return absDistances;
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="line">The line<see cref="Line2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{Point2D}" /></returns>
        public IToleranceBuilder<Point2D> GetIntersection(Line2D line)
        {
            return new Line2DLine2DIntersection(this, line).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="lineSegment">The lineSegment<see cref="LineSegment2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{Point2D}" /></returns>
        public IToleranceBuilder<Point2D> GetIntersection(LineSegment2D lineSegment)
        {
            return new Line2DLineSegment2DIntersection(this, lineSegment).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="IToleranceBuilder{Point2D}" /></returns>
        public IToleranceBuilder<Point2D> GetIntersection(LineRay lineRay)
        {
            return new Line2DLineRayIntersection(this, lineRay).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="arc">The arc<see cref="Arc2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
        {
            return new ArcLine2DIntersection(arc, this).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="circle">The circle<see cref="Circle2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle)
        {
            return new CircleLine2DIntersection(circle, this).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="line">The line<see cref="Line2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(Line2D line)
        {
            return new Line2DLine2DIsIntersecting(this, line).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="lineSegment">The lineSegment<see cref="LineSegment2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(LineSegment2D lineSegment)
        {
            return new Line2DLineSegment2DIsIntersecting(this, lineSegment).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(LineRay lineRay)
        {
            return new Line2DLineRayIsIntersecting(this, lineRay).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="arc">The arc<see cref="Arc2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
        {
            return new ArcLine2DIsIntersecting(arc, this).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="circle">The circle<see cref="Circle2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
        {
            return new CircleLine2DIsIntersecting(circle, this).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersectingDefault
        /// </summary>
        /// <param name="line2D">The line2D<see cref="Line2D" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsIntersectingDefault(Line2D line2D)
        {
            return IsIntersecting(line2D).ToleranceDefault();
        }

        /// <summary>
        ///     The IsIntersectingDefault
        /// </summary>
        /// <param name="lineSegment2D">The lineSegment2D<see cref="LineSegment2D" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsIntersectingDefault(LineSegment2D lineSegment2D)
        {
            return IsIntersecting(lineSegment2D).ToleranceDefault();
        }

        /// <summary>
        ///     The IsIntersectingDefault
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsIntersectingDefault(LineRay lineRay)
        {
            return IsIntersecting(lineRay).ToleranceDefault();
        }

        /// <summary>
        ///     The IsIntersectingDefault
        /// </summary>
        /// <param name="arc">The arc<see cref="Arc2D" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsIntersectingDefault(Arc2D arc)
        {
            return IsIntersecting(arc).ToleranceDefault();
        }

        /// <summary>
        ///     The IsIntersectingDefault
        /// </summary>
        /// <param name="circle">The circle<see cref="Circle2D" /></param>
        /// <returns>The <see cref="bool" /></returns>
        public bool IsIntersectingDefault(Circle2D circle)
        {
            return IsIntersecting(circle).ToleranceDefault();
        }

        /// <summary>
        ///     The CreateGeometry
        /// </summary>
        /// <returns>The <see cref="LineRayCalculations.ILineRayGeometry" /></returns>
        public LineRayCalculations.ILineRayGeometry CreateGeometry()
        {
            return new LineRayCalculations.LineRayGeometry();
        }

        /// <summary>
        ///     The GetIntersections
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay lineRay)
        {
            return new Line2DLineRayIntersections(this, lineRay).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetPointsSeenFromDirection
        /// </summary>
        /// <param name="direction">The direction<see cref="Point2D" /></param>
        /// <returns>The <see cref="IEnumerable{Point2D}" /></returns>
        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            // The corners of the bounding box are returned regardless of the direction passed in.
            BoundingBox2D boundingBox = GetBoundingBox2D();
            return new List<Point2D>{boundingBox.MinimumPoint, boundingBox.MaximumPoint};
        }


        /// <summary>
        ///     The IsParallel
        /// </summary>
        /// <param name="direction">The direction<see cref="Point2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsParallel(Point2D direction)
        {
            return new LineRayCalculations.IsParallelToleranceCalculator(GetDirection(), direction)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IntersectionCount
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="IToleranceBuilder{int}" /></returns>
        public IToleranceBuilder<int> IntersectionCount(LineRay lineRay)
        {
            // A line and a ray yield at most one point, so this counter works on a single-point
            // result rather than a list.
            return new CalculateToleranceCounter<Point2D>(new Line2DLineRayIntersection(this, lineRay))
                .InitializeToleranceBuilder();
        }

        /// <summary>
        ///     Defines whether the point is on the line
        /// </summary>
        /// <param name="point">The point<see cref="Point2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnLine(this, point).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The DeepCopy
        /// </summary>
        /// <returns>The <see cref="Line2D" /></returns>
        public Line2D DeepCopy()
        {
            // Point and direction are both copied, so the new line shares no points with this one.
            return NewLine().StartPoint(Point.DeepCopy()).Direction(Direction.DeepCopy());
        }

        /// <summary>
        ///     The ShallowCopy
        /// </summary>
        /// <returns>The <see cref="Line2D" /></returns>
        public Line2D ShallowCopy()
        {
            // The copy shares Point and Direction, so Add, Subtract or Offset on either line moves
            // both.
            return (Line2D)MemberwiseClone();
        }

        #endregion

        #region SpecialInitializations

        /// <summary>
        ///     The NewLine
        /// </summary>
        /// <returns>The <see cref="ILineInitializeBuilder" /></returns>
        public static ILineInitializeBuilder NewLine()
        {
            return new LineBuilder();
        }

        #endregion
    }
}
