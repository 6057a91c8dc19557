/*
 * Keeps an axis-aligned rectangle as its lower and upper corners plus a cached Size equal to their
 * difference, and answers containment, overlap and line-crossing queries against it. The public
 * constructors and the Add methods all derive the corners through per-axis minimum and maximum and
 * then recompute Size, so the three properties stay consistent. The private constructor is the one
 * path that stores Size as given, for DeepCopy. Integer tolerance overloads turn n digits into
 * 10^-n and forward to the double overloads, which do the comparisons. GetLineIntersectionPoints
 * builds on GetPointIntersection, which filters candidates with IsPointInside.
 */
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry.Common;
using Common.InversionOfControl;
using MoreLinq.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry
{
	using Math = System.Math;
	public class BoundingBox2D : IBox<Point2D, BoundingBox2D>, ICloneable<BoundingBox2D>, ICenter<Point2D>, IEqualityComparer<BoundingBox2D>
	{
		/// <summary>
		/// Corners are ordered per axis, so any two opposite corners work: (5,1) and (2,7) give
		/// Minimum (2,1), Maximum (5,7) and Size (3,6). point1 is deep-copied before each call, so
		/// each corner starts from its own object.
		/// </summary>
		public BoundingBox2D(Point2D point1, Point2D point2)
		{
			MinimumPoint = point1.DeepCopy().MinimumSize(point2);
			MaximumPoint = point1.DeepCopy().MaximumSize(point2);

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		public BoundingBox2D(IReadOnlyCollection<Point2D> boundingPoints2D)
		{
			// Empty input returns early, leaving both corners and Size at the origin; a later Add
			// or AddRange then includes (0,0) in the union.
			if (!boundingPoints2D.Any())
		    {
		        return;
		    }

		    MinimumPoint = new Point2D(boundingPoints2D.Min(point2D => point2D.X),
		        boundingPoints2D.Min(point2D => point2D.Y));

		    MaximumPoint = new Point2D(boundingPoints2D.Max(point2D => point2D.X),
		        boundingPoints2D.Max(point2D => point2D.Y));

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		public BoundingBox2D(IList<BoundingBox2D> boundingPoints2D)
		{
			if (!boundingPoints2D.Any())
		    {
		        return;
		    }

		    // Nulls are removed from the caller's list itself, not from a copy, so the list passed
		    // in is changed; stepping c back after RemoveAt keeps the element that shifted into
		    // slot c from being skipped.
		    for (int c = 0; c < boundingPoints2D.Count; c++)
		    {
		        if (boundingPoints2D[c] == null)
		        {
		            boundingPoints2D.RemoveAt(c);
		            c--;
		        }
		    }

		    // A list holding only nulls leaves the origin defaults in place.
		    if (!boundingPoints2D.Any())
		    {
		        return;
		    }

		    MinimumPoint = new Point2D(boundingPoints2D.Min(item => item.MinimumPoint.X),
		        boundingPoints2D.Min(item => item.MinimumPoint.Y));

		    MaximumPoint = new Point2D(boundingPoints2D.Max(item => item.MaximumPoint.X),
		        boundingPoints2D.Max(item => item.MaximumPoint.Y));

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		public BoundingBox2D(BoundingBox3D boundingBox3D)
		{
			if (boundingBox3D == null)
		    {
		        return;
		    }

	        // Keeps only what the explicit Point2D cast of each 3D corner carries; a null box
	        // leaves the origin defaults.
	        MinimumPoint = new Point2D((Point2D)boundingBox3D.MinimumPoint);
	        MaximumPoint = new Point2D((Point2D)boundingBox3D.MaximumPoint);

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		/// <summary>
		/// Stores the three points as given, without reordering or recomputing Size; DeepCopy
		/// passes it fresh copies.
		/// </summary>
		private BoundingBox2D(Point2D minimumPoint, Point2D maximumPoint, Point2D size)
		{
			MinimumPoint = minimumPoint;
			MaximumPoint = maximumPoint;
			Size = size;
		}

		public Point2D MinimumPoint { get; private set; } = new Point2D(0, 0);

		public Point2D MaximumPoint { get; private set; } = new Point2D(0, 0);

		public Point2D Size { get; private set; } = new Point2D(0, 0);

		public bool IsIntersecting(BoundingBox2D otherBoundingBox2D)
		{
			return IsIntersecting(otherBoundingBox2D, 6);
		}

		public bool IsIntersecting(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
		{
			// A digit count n becomes 10^-n, so the default of 6 used above gives a tolerance of
			// 0.000001.
			return IsIntersecting(otherBoundingBox2D, Math.Pow(10, -decimalTolerance));
		}

		public bool IsIntersecting(BoundingBox2D otherBoundingBox2D, double tolerance)
		{
			// Intervals overlap when each starts before the other ends; adding tolerance to the
			// strict tests makes boxes that merely touch count as intersecting, e.g. Maximum.X 1
			// against the other's Minimum.X 1 gives 1.000001 > 1.
			return MinimumPoint.X < otherBoundingBox2D.MaximumPoint.X + tolerance
				&& tolerance + MaximumPoint.X > otherBoundingBox2D.MinimumPoint.X
				&& MinimumPoint.Y < otherBoundingBox2D.MaximumPoint.Y + tolerance
				&& tolerance + MaximumPoint.Y > otherBoundingBox2D.MinimumPoint.Y;
		}

		public bool IsBoxInside(BoundingBox2D otherBoundingBox2D)
		{
			return IsBoxInside(otherBoundingBox2D, 6);
		}

		public bool IsBoxInside(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
		{
			return IsBoxInside(otherBoundingBox2D, Math.Pow(10, -decimalTolerance));
		}

		public bool IsBoxInside(BoundingBox2D otherBoundingBox, double tolerance)
		{
			// Testing only the other box's two corners suffices for axis-aligned boxes. The
			// default here is 6 digits, while IsPointInside defaults to 4.
			return IsPointInside(otherBoundingBox.MinimumPoint, tolerance) && IsPointInside(otherBoundingBox.MaximumPoint, tolerance);
		}

		public bool IsPointInside(Point2D point)
		{
			return IsPointInside(point, 4);
		}

		public bool IsPointInside(Point2D point, int decimalTolerance)
		{
			return IsXInside(point.X, decimalTolerance) && IsYInside(point.Y, decimalTolerance);
		}

		public bool IsPointInside(Point2D point, double tolerance)
		{
			return IsXInside(point.X, tolerance) && IsYInside(point.Y, tolerance);
		}

		public bool IsPointInsideNotOnEdge(Point2D point)
		{
			return IsPointInsideNotOnEdge(point, 4);
		}

		public bool IsPointInsideNotOnEdge(Point2D point, int decimalTolerance)
		{
			return IsXInsideNotOnEdge(point.X, decimalTolerance) && IsYInsideNotOnEdge(point.Y, decimalTolerance);
		}

		public bool IsPointInsideNotOnEdge(Point2D point, double tolerance)
		{
			return IsXInsideNotOnEdge(point.X, tolerance) && IsYInsideNotOnEdge(point.Y, tolerance);
		}

		public BoundingBox3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
		{
			// Only the two stored corners are transformed and the 3D box spans just them, so the
			// other two rectangle corners take no part in the result.
			return new BoundingBox3D(
				new List<Point3D>
				{
					MinimumPoint.TransformLocalToGlobal(quaternion, placement),
					MaximumPoint.TransformLocalToGlobal(quaternion, placement)
				});
		}

		/// <summary>
		/// Returns the corners relative to the box, starting at (0,0)
		/// </summary>
		public IEnumerable<Point2D> GetCornerPoints()
		{
			// Order is (0,0), (Size.X,0), (Size.X,Size.Y), (0,Size.Y); add MinimumPoint to get
			// absolute positions.
			return new List<Point2D>
			{
				new Point2D(),
				new Point2D(Size.X, 0),
				Size.DeepCopy(),
				new Point2D(0, Size.Y)
			};
		}

		/// <summary>
		/// Obtain the start and end points of where lines intersect with the bounding box
		/// </summary>
		/// <param name="line"></param>
		public List<Point2D> GetLineIntersectionPoints(Line2D line)
		{
			// Hits on the edges through Maximum and through Minimum are merged, sorted by X then Y
			// rounded to 9 digits, and exact duplicates dropped, such as a corner reached by both
			// the x and y test.
			var intersections = GetPointIntersection(false, line)
				.Concat(GetPointIntersection(true, line))
				.OrderBy(x => x.X.Round(9))
				.ThenBy(x => x.Y.Round(9))
				.DistinctBy(x => new
				{
					x.X, x.Y
				}).ToList();

			// First and last after sorting are the lowest-X and highest-X hits; with one distinct
			// hit both entries are the same point, and with none FirstOrDefault would yield nulls,
			// which is why the empty case returns a fresh list instead.
			var returnIntersections = new List<Point2D>
			{
				intersections.FirstOrDefault(),
				intersections.LastOrDefault()
			};

			if (!intersections.Any())
			{
				return new List<Point2D>();
			}

			return returnIntersections;
		}

		public List<Point2D> GetPointIntersection(bool bottomAndLeftEdge, Line2D line)
		{
			var intersections = new List<Point2D>();
			// true picks the Minimum corner, whose lines x = Min.X and y = Min.Y carry the left
			// and bottom edges; false picks the right and top edges through Maximum.
			Point2D minMaxPoint = bottomAndLeftEdge ? MinimumPoint : MaximumPoint;

			// Solves Point.X + distance·Direction.X = edge X, reading GetPointOnLine as Point +
			// distance·Direction: box (0,0)-(10,10) and a line through (0,5) with direction (2,1)
			// give distance 5 at x = 10, i.e. (10,10). A zero Direction component is a double
			// division by zero, which does not throw.
			var distance = (minMaxPoint.X - line.Point.X) / line.Direction.X;
			var pointIntersection = line.GetPointOnLine(distance);
			// The candidate lies on an unbounded edge line, so IsPointInside (4 digits) keeps it
			// only if it falls on the box's boundary.
			if (IsPointInside(pointIntersection))
			{
				intersections.Add(pointIntersection);
			}
			distance = (minMaxPoint.Y - line.Point.Y) / line.Direction.Y;
			var pointIntersection2 = line.GetPointOnLine(distance);
			if (IsPointInside(pointIntersection2))
			{
				intersections.Add(pointIntersection2);
			}

			return intersections;
		}

        public bool IsXInside(double x, int decimalTolerance = 4)
	    {
	        return IsXInside(x, Math.Pow(10, -decimalTolerance));
	    }

        public bool IsXInside(double x, double tolerance)
        {
	        // Inclusive test widened by tolerance on both sides, so values just past an edge still
	        // count.
	        return MinimumPoint.X - tolerance <= x && x <= MaximumPoint.X + tolerance;
        }

        public bool IsXInsideNotOnEdge(double x, int decimalTolerance = 4)
        {
			return IsXInsideNotOnEdge(x, Math.Pow(10, -decimalTolerance));
        }

        public bool IsXInsideNotOnEdge(double x, double tolerance)
        {
	        // The interval shrinks by tolerance on each side: with Minimum.X 0 and tolerance
	        // 0.0001, x = 0.00005 is rejected.
	        return MinimumPoint.X + tolerance <= x && x <= MaximumPoint.X - tolerance;
        }

        public bool IsYInside(double y, int decimalTolerance = 4)
        {
            return IsYInside(y, Math.Pow(10, -decimalTolerance));
        }

	    public bool IsYInside(double y, double tolerance)
	    {
	        return MinimumPoint.Y - tolerance <= y && y <= MaximumPoint.Y + tolerance;
	    }

	    public bool IsYInsideNotOnEdge(double y, int decimalTolerance = 4)
	    {
			return IsYInsideNotOnEdge(y, Math.Pow(10, -decimalTolerance));
        }

        public bool IsYInsideNotOnEdge(double y, double tolerance)
        {
	        return MinimumPoint.Y + tolerance <= y && y <= MaximumPoint.Y - tolerance;
	    }

		public double Area()
		{
			if (MaximumPoint == null || MinimumPoint == null)
			{
				return 0;
			}

			// Null corners give 0 above; Abs keeps the product non-negative whatever the corner
			// order.
			return Math.Abs(MaximumPoint.X - MinimumPoint.X) * Math.Abs(MaximumPoint.Y - MinimumPoint.Y);
		}

		/// <summary>
		/// Grows this box in place to the union with box and returns this for chaining; unlike
		/// AddRange, box must not be null.
		/// </summary>
		public BoundingBox2D Add(BoundingBox2D box)
		{
			MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
			MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

			return this;
		}

		public BoundingBox2D AddRange(IEnumerable<BoundingBox2D> boxes)
		{
			foreach (var box in boxes)
			{
				if (box != null)
				{
					MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
					MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
				}
			}

			// Nulls are skipped and Size is recomputed once after the loop; an empty sequence
			// leaves the corners unchanged.
			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

			return this;
		}


		/// <summary>
		/// Extends the box to cover point, e.g. (0,0)-(2,2) plus (5,-1) becomes (0,-1)-(5,2).
		/// </summary>
		public BoundingBox2D Add(Point2D point)
		{
			MinimumPoint = MinimumPoint.MinimumSize(point);
			MaximumPoint = MaximumPoint.MaximumSize(point);

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

			return this;
		}

		public Point2D GetCenter()
		{
			// Half the Minimum-to-Maximum point is added to a copy of Minimum, so MinimumPoint
			// itself is untouched; box (2,4)-(6,8) gives (4,6).
			return MinimumPoint.DeepCopy().Add(new Point2D(MinimumPoint, MaximumPoint).Scale(.5));
		}

		public BoundingBox2D DeepCopy()
		{
			return new BoundingBox2D(MinimumPoint.DeepCopy(), MaximumPoint.DeepCopy(),
				Size.DeepCopy());
		}

		/// <summary>
		/// MemberwiseClone copies references, so the clone shares its point objects with this box
		/// until an Add reassigns them.
		/// </summary>
		public BoundingBox2D ShallowCopy()
		{
			return (BoundingBox2D) MemberwiseClone();
		}

		public bool Equals(BoundingBox2D x, BoundingBox2D y)
		{
			if (ReferenceEquals(x, y))
			{
				return true;
			}

			if (x == null)
			{
				return false;
			}

			if (y == null)
			{
				return false;
			}

			if (x.GetType() != y.GetType())
			{
				return false;
			}

			// Points compare through object.Equals, with no tolerance; boxes of different runtime
			// types were already rejected above.
			return Equals(x.MinimumPoint, y.MinimumPoint) && Equals(x.MaximumPoint, y.MaximumPoint) &&
			       Equals(x.Size, y.Size);
		}

		public int GetHashCode(BoundingBox2D obj)
		{
			// obj must be non-null; unchecked lets the 397 multiply-xor chain wrap on overflow
			// instead of throwing, and null points hash as 0.
			unchecked
			{
				var hashCode = obj.MinimumPoint != null ? obj.MinimumPoint.GetHashCode() : 0;
				hashCode = (hashCode * 397) ^ (obj.MaximumPoint != null ? obj.MaximumPoint.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (obj.Size != null ? obj.Size.GetHashCode() : 0);
				return hashCode;
			}
		}
	}
}
