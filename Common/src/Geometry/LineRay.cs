/*
 * Models a 2D ray: a start point plus a unit direction, extending forward from the start.
 * Intersection, parallelism, on-ray and count queries each return a tolerance builder from a
 * dedicated calculator, so callers choose the tolerance before getting a result. The Default
 * variants apply the default tolerance in one call. Instances come from the builder returned by
 * NewLineRay, since the constructor is internal.
 */
using System;
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry.Builder.LineRay;
using Common.Geometry.Common;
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
	public sealed class LineRay : ILine2DExtensions, IDirection<Point2D>, ILine2D<LineRay, LineRay>, IDistance<Point2D>, IGeometry2D<LineRay>, IFloatingEquatable<LineRay>, IEquatable<LineRay>, IAddSubtractPoint<LineRay, Point2D>, ICloneable<LineRay>, IBox2DExtension, IGlobalTransformation<LineRay>, IScale<LineRay>, ILineRayIntersections2D, ILineRayIntersectionCount
	{
		public Point2D Point { get; }
		public Point2D Direction { get; }

		internal LineRay(Point2D point, Point2D direction)
		{
			Point = point;
			// The direction is normalized here, so every ray holds a unit direction, and tolerance
			// comparisons of Direction compare directions only, not lengths.
			Direction = direction.ConvertToUnitVector();
		}

		public bool Equals(LineRay other)
		{
			// Six decimals gives a tolerance of 10^-6.
			return Equals(other, 6);
		}

		public bool Equals(LineRay other, int decimalTolerance)
		{
			// For example, decimalTolerance 3 becomes Math.Pow(10, -3), which is 0.001, applied to
			// both point and direction.
			return Equals(other, Math.Pow(10, -decimalTolerance));
		}

		public bool Equals(LineRay other, double tolerance)
		{
			if (other == null)
				return false;

			return Point.Equals(other.Point, tolerance) && Direction.Equals(other.Direction, tolerance);
		}

		public Point2D GetDirection()
		{
			return Direction;
		}

		/// <summary>
		/// Spans from the start point toward infinity on each axis the ray moves along. A component
		/// within ±1e-12 counts as zero and keeps that axis at the start coordinate. For example,
		/// direction (1, 0) from (2, 5) gives the box from (2, 5) to (double.MaxValue, 5).
		/// </summary>
		public BoundingBox2D GetBoundingBox2D()
		{
			var x = Point.X;
			var y = Point.Y;

			if (Direction.X < -Math.Pow(10, -12))
			{
				x = double.MinValue;
			}
			if (Math.Pow(10, -12) < Direction.X)
			{
				x = double.MaxValue;
			}
			if (Direction.Y < -Math.Pow(10, -12))
			{
				y = double.MinValue;
			}
			if (Math.Pow(10, -12) < Direction.Y)
			{
				y = double.MaxValue;
			}

			var point2 = new Point2D(x, y);
			return new BoundingBox2D(Point, point2);
		}

		/// <summary>
		/// Returns this instance so calls can be chained.
		/// </summary>
		public LineRay Add(Point2D pointToAdd)
		{
			Point.Add(pointToAdd);
			return this;
		}

		public LineRay Subtract(Point2D pointToSubtract)
		{
			Point.Subtract(pointToSubtract);
			return this;
		}
		public LineRay Round(int decimals)
		{
			Point.Round(decimals);
			return this;
		}

		public Line2D GetLine()
		{
			return Line2D.NewLine().StartPoint(Point).Direction(Direction).DeepCopy();
		}

		public LineSegment2D GetLineSegment2D()
		{
			// Stands in for the unbounded ray with a segment 10^100 units long. Scaling a deep
			// copy leaves Direction as it is.
			var endPoint = Direction.DeepCopy().Scale(Math.Pow(10, 100)).Add(Point);
			return LineSegment2D.NewLineSegment().Point1(Point).Point2(endPoint);
		}

		public LineRay TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
		{
			var startPoint = Point.TransformLocalToGlobal(quaternion, placement);
			// The direction gets a fresh Point3D as placement rather than the ray's placement,
			// since it is a vector and not a position. The constructor normalizes it again.
			var direction = Direction.TransformLocalToGlobal(quaternion, new Point3D());
			return new LineRay(startPoint, direction);
		}

		public bool IsAllOnLineRay(LineSegment2D lineSegment2DSegment, double tolerance)
		{
			return this.IsOn(lineSegment2DSegment.Point1).Tolerance(tolerance) && this.IsOn(lineSegment2DSegment.Point2).Tolerance(tolerance);
		}

		public LineRay Scale(double scaleValue)
		{
			Point.Scale(scaleValue);
			return this;
		}

		/// <summary>
		/// Projects onto the infinite line first. A negative lambda places the nearest point behind
		/// the start, so the start point is then the closest point on the ray. For example, for a
		/// ray from (0, 0) along (1, 0) and the point (-3, 4), the distance is 5, not 4.
		/// </summary>
		public double DistanceToPoint(Point2D point)
		{
			var line = GetLine();
			var nearestPoint = line.NearestPointOnLine(point);

			if (!(line.GetLambdaToNearestPoint(nearestPoint) < 0))
			{
				return new Point2D(nearestPoint, point).GetLength();
			}

			return new Point2D(Point, point).GetLength();
		}

		public IToleranceBuilder<Point2D> GetIntersection(Line2D line)
		{
			return new Line2DLineRayIntersection(line, this).InitializeToleranceBuilder();
		}

		public ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment)
		{
			return new LineSegment2DLineRayIntersection(this, lineSegment);
		}

		public IToleranceBuilder<Point2D> GetIntersection(LineRay lineRay)
		{
			return new LineRaysIntersection(this, lineRay).InitializeToleranceBuilder();
		}

		public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
		{
			return new ArcLineRayIntersection(arc, this).InitializeToleranceBuilder();
		}

		public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle)
		{
			return new CircleLineRayIntersection(circle, this).InitializeToleranceBuilder();
		}

		public IToleranceBuilder<bool> IsIntersecting(Line2D line)
		{
			return new Line2DLineRayIsIntersecting(line, this).InitializeToleranceBuilder();
		}

		public ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment)
		{
			return new LineSegment2DLineRayIsIntersecting(this, lineSegment);
		}

		public IToleranceBuilder<bool> IsIntersecting(LineRay lineRay)
		{
			return new LineRaysIsIntersecting(this, lineRay).InitializeToleranceBuilder();
		}

		public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
		{
			return new ArcLineRayIsIntersecting(arc, this).InitializeToleranceBuilder();
		}

		public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
		{
			return new CircleLineRayIsIntersecting(circle, this).InitializeToleranceBuilder();
		}

		public ILineRayGeometry CreateGeometry()
		{
			return new LineRayGeometry();
		}

		/// <summary>
		/// Uses a separate calculator from GetIntersection(LineRay), and returns a list of points
		/// rather than a single point.
		/// </summary>
		public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay lineRay)
		{
			return new LineRaysIntersections(this, lineRay).InitializeToleranceBuilder();
		}

		/// <summary>
		/// Returns the two bounding-box corners, whatever direction is passed in.
		/// </summary>
		public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
		{
			var box = GetBoundingBox2D();

			return new List<Point2D>() { box.MinimumPoint, box.MaximumPoint };
		}

		public IToleranceBuilder<bool> IsParallel(Point2D direction)
		{
			return new IsParallelToleranceCalculator(GetDirection(), direction).InitializeToleranceBuilder();
		}

		public IToleranceBuilder<int> IntersectionCount(LineRay lineRay)
		{
			// Counts the results of the same calculator that GetIntersection(LineRay) uses, with
			// the two rays passed in swapped order.
			return new CalculateToleranceCounter<Point2D>(new LineRaysIntersection(lineRay, this)).InitializeToleranceBuilder();
		}

		public IToleranceBuilder<bool> IsOn(Point2D point)
		{
			return new IsPointOnLineRay(this, point).InitializeToleranceBuilder();
		}

		/// <summary>
		/// Each of these overloads applies the builder's default tolerance to the matching
		/// IsIntersecting query.
		/// </summary>
		public bool IsIntersectingDefault(Line2D line2D)
		{
			return IsIntersecting(line2D).ToleranceDefault();
		}

		public bool IsIntersectingDefault(LineSegment2D lineSegment2D)
		{
			return IsIntersecting(lineSegment2D).ToleranceDefault();
		}

		public bool IsIntersectingDefault(LineRay lineRay)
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

		public static IPointBuilder NewLineRay()
		{
			return new LineRayBuilder();
		}

		public LineRay DeepCopy()
		{
			// Copies both the point and the direction, so the new ray shares no Point2D instance
			// with this one.
			return new LineRay(this.Point.DeepCopy(), this.Direction.DeepCopy());
		}

		public LineRay ShallowCopy()
		{
			// The copy shares the same Point and Direction instances as this ray.
			return (LineRay)this.MemberwiseClone();
		}
	}
}
