/*
 * Models a circular arc by its center, radius and start and end angles, and answers geometric
 * queries about it. Each intersection, containment or parallelism query passes this arc and the
 * other shape to a calculator object and returns a tolerance builder, so the caller picks the
 * precision afterwards, for example with Tolerance(6) or ToleranceDefault(). The class also
 * compares arcs within a tolerance, shifts the arc by moving its center, makes copies, gives its
 * bounding box, and lists the points seen from a given direction. Arcs are built through the
 * NewArc builder chain because the constructor is internal.
 */
using System;
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry.Builder;
using Common.Geometry.BoundingBox;
using Common.Geometry.Builder.Arc;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Geometry.EqualityComparer;
using Common.Geometry.Intersection;
using Common.Geometry.IsOn;
using Common.Geometry.LineRayCalculations;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl;

namespace Common.Geometry
{
    using Math = System.Math;
    /// <summary>
    /// Implements the shared 2D geometry contracts so that code holding lines, rays, circles or
    /// arcs can query an arc the same way it queries the other shapes.
    /// </summary>
    public sealed class Arc2D : IGeometry2D<Arc2D>, 
        IFloatingEquatable<Arc2D>, 
        IEquatable<Arc2D>,
        IAddSubtractPoint<Arc2D, Point2D>, 
        ICloneable<Arc2D>, 
        IBox2DExtension,
        IIntersections2D<IList<Point2D>>,
        ILineRayIntersectionCount
    {
        public Point2D Center { get; }
        public double Radius { get; }
        /// <summary>
        /// The angles are passed straight to Math.Cos and Math.Sin in GetPointAtAngle, so they are
        /// read as radians.
        /// </summary>
        public double StartAngle { get; }
        public double EndAngle { get; }

        /// <summary>
        /// Stores the values exactly as given, without checks; outside this assembly, arcs are made
        /// through the NewArc builder chain.
        /// </summary>
        internal Arc2D(Point2D center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        /// <summary>
        /// Only wraps the arc and the line in a calculator; the intersection points are worked out
        /// when a tolerance is chosen on the returned builder.
        /// </summary>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Line2D line)
        {
            return new ArcLine2DIntersection(this, line)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineSegment2D lineSegment)
        {
            return new ArcLineSegment2DIntersection(this, lineSegment)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineRay lineRay)
        {
            return new ArcLineRayIntersection(this, lineRay)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
        {
            return new ArcArcIntersection(this, arc)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection (Circle2D circle)
        {
            return new ArcCircleIntersection(this, circle)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// Returns a yes or no answer through the same deferred tolerance builder pattern as
        /// GetIntersection, using a separate calculator for each shape type.
        /// </summary>
        public IToleranceBuilder<bool> IsIntersecting (Line2D line)
        {
            return new ArcLine2DIsIntersecting(this, line)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting (LineSegment2D lineSegment)
        {
            return new ArcLineSegment2DIsIntersecting(this, lineSegment)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting (LineRay lineRay)
        {
            return new ArcLineRayIsIntersecting(this, lineRay)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
        {
            return new ArcArcIsIntersecting(this, arc)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
        {
            return new ArcCircleIsIntersecting(this, circle)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// Shortcut that finishes the matching IsIntersecting builder with its default tolerance.
        /// </summary>
        public bool IsIntersectingDefault (Line2D line2D)
        {
            return IsIntersecting(line2D).ToleranceDefault();
        }

        public bool IsIntersectingDefault (LineSegment2D lineSegment2D)
        {
            return IsIntersecting(lineSegment2D).ToleranceDefault();
        }

        public bool IsIntersectingDefault (LineRay lineRay)
        {
            return IsIntersecting(lineRay).ToleranceDefault();
        }

        public bool IsIntersectingDefault(Arc2D arc)
        {
            return IsIntersecting(arc).ToleranceDefault();
        }

        public bool IsIntersectingDefault(Circle2D circle)
        {
            return IsIntersecting(circle).ToleranceDefault();
        }

        public ILineRayGeometry CreateGeometry()
        {
            return new LineRayGeometry();
        }

        /// <summary>
        /// Builds the same ArcLineRayIntersection as GetIntersection(LineRay), so both return the
        /// same points for the same ray.
        /// </summary>
        public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay lineRay)
        {
            return new ArcLineRayIntersection(this,lineRay)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// Finds the arc's extreme points across the given direction by cutting the arc with a line
        /// through the center that runs at right angles to that direction, then adds both end
        /// points.
        /// </summary>
        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            // The direction is copied first so that finding the perpendicular does not change the
            // caller's point.
            var perpendicularDirection = direction.DeepCopy().GetPerpendicularClockwise();

            var line = Line2D.NewLine()
                .StartPoint(Center)
                .Direction(perpendicularDirection);

            // Only intersection points that lie on the arc's span come back, so this can return
            // zero, one or two points.
            var lineIntersections = GetIntersection(line).Tolerance(6);

            // Points that match to 6 decimals count as one, so an end point that coincides with an
            // intersection point appears once.
            var points = new HashSet<Point2D>(new Point2DComparer(6));
            
            foreach (var point in lineIntersections)
            {
                points.Add(point);
            }

            points.Add(GetPointAtAngle(StartAngle));
            points.Add(GetPointAtAngle(EndAngle));
            
            return points;
        }

        public IToleranceBuilder<bool> IsParallel (Point2D direction)
        {
            return new IsParallelToleranceCalculator(null, direction)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// Counts the points found by the arc and ray intersection, at whatever tolerance is chosen
        /// later.
        /// </summary>
        public IToleranceBuilder<int> IntersectionCount(LineRay lineRay)
        {
            return new CalculateListToleranceCounter<Point2D>(new ArcLineRayIntersection(this, lineRay))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnArc(this,point)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// The circle gets a copy of the center, so later shifts of this arc do not move it.
        /// </summary>
        public Circle2D ToCircle()
        {
            return GeometryBuilder.Circle()
                .Center(Center.DeepCopy())
                .Radius(Radius);
        }

        public bool Equals(Arc2D other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// Turns a count of decimals into an absolute tolerance: 6 gives Math.Pow(10, -6), which is
        /// 0.000001.
        /// </summary>
        public bool Equals(Arc2D other, int decimalTolerance)
        {
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Every part must match within the same absolute tolerance, and the angles are compared as
        /// plain numbers.
        /// </summary>
        public bool Equals(Arc2D other, double tolerance)
        {
            if (other == null)
            {
                return false;
            }

            if (!Center.Equals(other.Center, tolerance))
            {
                return false;
            }

            if (Math.Abs(Radius - other.Radius) > tolerance)
            {
                return false;
            }

            if (Math.Abs(EndAngle - other.EndAngle) > tolerance)
            {
                return false;
            }

            return !(Math.Abs(StartAngle - other.StartAngle) > tolerance);
        }

        /// <summary>
        /// The result of Center.Add is discarded and this same arc is returned, so any shift shows
        /// only through changes Add makes to the shared Center point.
        /// </summary>
        public Arc2D Add(Point2D toAdd)
        {
            Center.Add(toAdd);
            return this;
        }

        public Arc2D Subtract(Point2D pointToSubtract)
        {
            Center.Subtract(pointToSubtract);
            return this;
        }

        public Arc2D DeepCopy()
        {
            return NewArc()
                .Center(Center.DeepCopy())
                .Radius(Radius)
                .StartAngle(StartAngle)
                .EndAngle(EndAngle);
        }

        /// <summary>
        /// MemberwiseClone copies only references, so the copy and the original share the same
        /// Center object.
        /// </summary>
        public Arc2D ShallowCopy()
        {
            return (Arc2D) MemberwiseClone();
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            return new Arc2DBox(this)
                .GetBoundingBox2D();
        }

        /// <summary>
        /// Starts the fluent chain that sets center, radius and then the rotation angles, in that
        /// order.
        /// </summary>
        public static ICenterBuilder<IRadiusBuilder<IArcRotationBuilder>> NewArc()
        {
            return new ArcBuilder();
        }

        /// <summary>
        /// Builds the unit vector at the angle, scales it by Radius and adds it to a copy of the
        /// center; for an angle of pi/2 the unit vector is (0, 1).
        /// </summary>
        private Point2D GetPointAtAngle(double angle)
        {
            var point = new Point2D(Math.Cos(angle),Math.Sin(angle))
                .Scale(Radius);
            return Center.DeepCopy()
                .Add(point);
        }
    }
}
