using System;
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry.Builder.Circle;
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
    ///     Defines the <see cref="Circle2D" />
    /// </summary>
    public sealed class Circle2D :
        IIntersections2D<IList<Point2D>>,

        ILineRayIntersectionCount,

        IBox2DExtension,
        IGeometry2D<Circle2D>,
        IFloatingEquatable<Circle2D>,
        IEquatable<Circle2D>,
        IAddSubtractPoint<Circle2D, Point2D>,
        ICloneable<Circle2D>
    {
        #region Properties

        /// <summary>
        ///     Gets the Center
        /// </summary>
        public Point2D Center { get; }

        /// <summary>
        ///     Gets the Radius
        /// </summary>
        public double Radius { get; }

        #endregion

        #region Constructors and Finalizers
        /// <summary>
        ///     Initializes a new instance of the <see cref="Circle2D" /> class.
        /// </summary>
        /// <param name="center">The center<see cref="Point2D" /></param>
        /// <param name="radius">The radius<see cref="double" /></param>
        internal Circle2D(Point2D center, double radius)
        {
            // The center is stored as passed, not copied. Add and Subtract later change it in
            // place, so a point shared with other code moves along with this circle.
            Center = center;
            Radius = radius;
        }

        #endregion

        #region Public Members

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="line">The line<see cref="Line2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Line2D line)
        {
            return new CircleLine2DIntersection(this, line).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="lineSegment">The lineSegment<see cref="LineSegment2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineSegment2D lineSegment)
        {
            return new CircleLineSegment2DIntersection(this, lineSegment).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineRay lineRay)
        {
            return new CircleLineRayIntersection(this, lineRay).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="arc">The arc<see cref="Arc2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
        {
            return new ArcCircleIntersection(arc, this).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetIntersection
        /// </summary>
        /// <param name="circle">The circle<see cref="Circle2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{IList{Point2D}}" /></returns>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle)
        {
            return new CircleCircleIntersection(this, circle).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="line">The line<see cref="Line2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(Line2D line)
        {
            return new CircleLine2DIsIntersecting(this, line).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="lineSegment">The lineSegment<see cref="LineSegment2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(LineSegment2D lineSegment)
        {
            return new CircleLineSegment2DIsIntersecting(this, lineSegment).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(LineRay lineRay)
        {
            return new CircleLineRayIsIntersecting(this, lineRay).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="arc">The arc<see cref="Arc2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
        {
            return new ArcCircleIsIntersecting(arc, this).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IsIntersecting
        /// </summary>
        /// <param name="circle">The circle<see cref="Circle2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
        {
            return new CircleCircleIsIntersecting(this, circle).InitializeToleranceBuilder();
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
            return new CircleLineRayIntersection(this, lineRay).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetPointsSeenFromDirection
        /// </summary>
        /// <param name="direction">The direction<see cref="Point2D" /></param>
        /// <returns>The <see cref="IEnumerable{Point2D}" /></returns>
        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            // The line runs through the center, perpendicular to the viewing direction. Its two
            // crossings with the circle are the outermost points seen from that direction. The
            // direction is copied first so the perpendicular step does not act on the caller's
            // vector.
            Point2D normal = direction.DeepCopy().GetPerpendicularClockwise();
            Line2D line2D = Line2D.NewLine().StartPoint(Center).Direction(normal);
            // Six decimal places, i.e. a tolerance of 1e-6. A line through the center always meets
            // a circle of positive radius twice.
            return GetIntersection(line2D).Tolerance(6);
        }

        /// <summary>
        ///     The IsParallel
        /// </summary>
        /// <param name="direction">The direction<see cref="Point2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsParallel(Point2D direction)
        {
            return new LineRayCalculations.IsParallelToleranceCalculator(null, direction).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The IntersectionCount
        /// </summary>
        /// <param name="lineRay">The lineRay<see cref="LineRay" /></param>
        /// <returns>The <see cref="IToleranceBuilder{int}" /></returns>
        public IToleranceBuilder<int> IntersectionCount(LineRay lineRay)
        {
            // This counts the entries of the list the circle/ray intersection returns, so the
            // result is 0, 1 or 2 within the chosen tolerance.
            return new CalculateListToleranceCounter<Point2D>(new CircleLineRayIntersection(this, lineRay))
                .InitializeToleranceBuilder();
        }

        /// <summary>
        ///     Defines whether the point is on the circle
        /// </summary>
        /// <param name="point">The point<see cref="Point2D" /></param>
        /// <returns>The <see cref="IToleranceBuilder{bool}" /></returns>
        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnCircle(this, point).InitializeToleranceBuilder();
        }

        /// <summary>
        ///     The GetBoundingBox2D
        /// </summary>
        /// <returns>The <see cref="BoundingBox2D" /></returns>
        public BoundingBox2D GetBoundingBox2D()
        {
            // The copies matter because Subtract and Add change the point they are called on;
            // without them this call would move the circle. Example: center (2,3), radius 1 gives
            // the box (1,2) to (3,4).
            Point2D min = Center.DeepCopy().Subtract(Radius, Radius);
            Point2D max = Center.DeepCopy().Add(Radius, Radius);
            return new BoundingBox2D(min, max);
        }

        #endregion

        #region ICloneable
        /// <summary>
        /// The default comparison uses six decimal places, the same as the other shapes here.
        /// </summary>
        public bool Equals(Circle2D other)
        {
            return Equals(other, 6);
        }

        public bool Equals(Circle2D other, int decimalTolerance)
        {
            // The decimal count becomes an absolute tolerance: 3 gives 10^-3 = 0.001.
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// The circles are equal when the centers match within the tolerance and the radii differ
        /// by no more than it. A difference exactly equal to the tolerance still counts as equal. A
        /// null argument is never equal.
        /// </summary>
        public bool Equals(Circle2D other, double tolerance)
        {
            if (other == null) return false;
            if (!Center.Equals(other.Center, tolerance)) return false;
            if (Math.Abs(Radius - other.Radius) > tolerance) return false;
            return true;
        }

        /// <summary>
        ///     The Add
        /// </summary>
        /// <param name="pointToAdd">The pointToAdd<see cref="Point2D" /></param>
        /// <returns>The <see cref="Circle2D" /></returns>
        public Circle2D Add(Point2D pointToAdd)
        {
            // This moves the circle by changing its own center and returns the same instance for
            // chaining. No new circle is made.
            Center.Add(pointToAdd);
            return this;
        }

        /// <summary>
        ///     The Subtract
        /// </summary>
        /// <param name="pointToSubtract">The pointToSubtract<see cref="Point2D" /></param>
        /// <returns>The <see cref="Circle2D" /></returns>
        public Circle2D Subtract(Point2D pointToSubtract)
        {
            Center.Subtract(pointToSubtract);
            return this;
        }

        /// <summary>
        ///     The DeepCopy
        /// </summary>
        /// <returns>The <see cref="Circle2D" /></returns>
        public Circle2D DeepCopy()
        {
            // The center is copied, so moving the copy leaves this circle unchanged.
            return NewCircle().Center(Center.DeepCopy()).Radius(Radius);
        }

        /// <summary>
        ///     The ShallowCopy
        /// </summary>
        /// <returns>The <see cref="Circle2D" /></returns>
        public Circle2D ShallowCopy()
        {
            // The copy shares the same Center object, so Add or Subtract on either circle moves
            // both.
            return (Circle2D)MemberwiseClone();
        }

        #endregion

        #region SpecialInitializations
        /// <summary>
        ///     The NewCircle
        /// </summary>
        /// <returns>The <see cref="ICenterBuilder{IRadiusBuilder{Circle2D}}" /></returns>
        public static ICenterBuilder<IRadiusBuilder<Circle2D>> NewCircle()
        {
            return new CircleBuilder();
        }
        #endregion
    }
}
