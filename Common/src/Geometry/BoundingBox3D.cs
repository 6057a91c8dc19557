/*
 * Keeps an axis-aligned box as its lower and upper corners with a Size of their difference, and
 * offers tolerance-based containment, overlap and equality tests, unions, and clipping of a line
 * to the box. Integer tolerance overloads turn n digits into 10^-n and forward to the double
 * overloads. The Minimum-to-Maximum diagonal is also exposed as a direction, a line and a segment.
 * GetIntersection meets the line with the six face planes and filters the hits with IsPointInside.
 */
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry.Common;
using Common.InversionOfControl;
using Common.Interfaces.Geometry.Dimensions3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry
{
	using Math = System.Math;
	public class BoundingBox3D :
		IBox<Point3D, BoundingBox3D>,
		ICloneable<BoundingBox3D>,
		IFloatingEquatable<BoundingBox3D>,
		ILineSegment3DExtension, ILine3DExtensions, IDirection3D
	{
		/// <summary>
		/// Builds a zero-size box at point; a null point leaves the corners at the origin and Size
		/// null.
		/// </summary>
		public BoundingBox3D(Point3D point)
		{
			if (point == null) 
			    return;

			MinimumPoint = point.DeepCopy();
			MaximumPoint = point.DeepCopy();
			Size = new Point3D();
		}

		public BoundingBox3D(Point3D point1, Point3D point2)
		{
			MinimumPoint = point1.DeepCopy().MinimumSize(point2);
			MaximumPoint = point1.DeepCopy().MaximumSize(point2);

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		public BoundingBox3D(IReadOnlyCollection<Point3D> boundingPoints3D)
		{
			// Empty input leaves the corners at the origin and Size null.
			if (!boundingPoints3D.Any())
		    {
		        return;
		    }

			MinimumPoint = new Point3D(
				boundingPoints3D.Min(point3D => point3D.X),
				boundingPoints3D.Min(point3D => point3D.Y),
				boundingPoints3D.Min(point3D => point3D.Z));

			MaximumPoint = new Point3D(
				boundingPoints3D.Max(point3D => point3D.X),
				boundingPoints3D.Max(point3D => point3D.Y),
				boundingPoints3D.Max(point3D => point3D.Z));

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}
		public BoundingBox3D(IEnumerable<BoundingBox3D> boundingPoints3D)
		{
			// Working on a ToList copy keeps the null removal below from changing the caller's
			// sequence; stepping c back after RemoveAt keeps the shifted element from being
			// skipped.
			var boundingPoints3Ds = boundingPoints3D.ToList();
		    if (!boundingPoints3Ds.Any())
		    {
		        return;
		    }

		    for (int c = 0; c < boundingPoints3Ds.Count; c++)
		    {
		        if (boundingPoints3Ds[c] == null)
		        {
		            boundingPoints3Ds.RemoveAt(c);
		            c--;
		        }
		    }

		    if (!boundingPoints3Ds.Any())
		    {
		        return;
		    }

		    MinimumPoint = new Point3D(boundingPoints3Ds.Min(item => item.MinimumPoint.X),
			boundingPoints3Ds.Min(item => item.MinimumPoint.Y),
			boundingPoints3Ds.Min(item => item.MinimumPoint.Z));

		    MaximumPoint = new Point3D(boundingPoints3Ds.Max(item => item.MaximumPoint.X),
		        boundingPoints3Ds.Max(item => item.MaximumPoint.Y),
		        boundingPoints3Ds.Max(item => item.MaximumPoint.Z));

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		public Point3D MinimumPoint { get; private set; } = new Point3D(0, 0, 0);

		public Point3D MaximumPoint { get; private set; } = new Point3D(0, 0, 0);

		/// <summary>
		/// No initializer, so Size stays null whenever a constructor returns early.
		/// </summary>
		public Point3D Size { get; private set; }

		public bool IsPointInside(Point3D point3D)
		{
		    return IsPointInside(point3D, 6);
		}

		public bool IsPointInside(Point3D point3D, int decimalTolerance)
		{
		    return IsPointInside(point3D, Math.Pow(10, -decimalTolerance));
		}

		public bool IsPointInside(Point3D point3D, double tolerance)
		{
			if (point3D == null)
			    return false;
			
			// Each axis rejects early against a box widened by tolerance: with Minimum.X 0 and
			// tolerance 0.000001, x = -0.0000005 still passes. A null point is never inside, which
			// GetIntersection relies on.
			if (point3D.X + tolerance < MinimumPoint.X)
		        return false;
		    
            if (MaximumPoint.X < point3D.X - tolerance)
		        return false;
		    
            if (point3D.Y + tolerance < MinimumPoint.Y)
                return false;
            
            if (MaximumPoint.Y < point3D.Y - tolerance)
		        return false;
		    
            if (point3D.Z + tolerance < MinimumPoint.Z)
		        return false;
		    
            if (MaximumPoint.Z < point3D.Z - tolerance)
		        return false;

            return true;
		}

		public bool IsPointInsideNotOnEdge(Point3D point)
		{
		    return IsPointInsideNotOnEdge(point, 6);
		}

		public bool IsPointInsideNotOnEdge(Point3D point3D, int decimalTolerance)
	    {
	        return IsPointInsideNotOnEdge(point3D, Math.Pow(10, -decimalTolerance));
	    }

	    public bool IsPointInsideNotOnEdge(Point3D point3D, double tolerance)
	    {
	        if (point3D == null)
	            return false;
		    
	        // Mirrors IsPointInside with the box shrunk by tolerance; the strict tests let a point
	        // exactly tolerance from a face pass, e.g. x = 0.000001 against Minimum.X 0.
	        if (point3D.X - tolerance < MinimumPoint.X)
	            return false;
		    
	        if (MaximumPoint.X < point3D.X + tolerance)
	            return false;
		    
	        if (point3D.Y - tolerance < MinimumPoint.Y)
	            return false;
		    
	        if (MaximumPoint.Y < point3D.Y + tolerance)
	            return false;
		    
	        if (point3D.Z - tolerance < MinimumPoint.Z)
	            return false;
		    
	        if (MaximumPoint.Z < point3D.Z + tolerance)
	            return false;

	        return true;
	    }

	    public bool IsBoxInside(BoundingBox3D box)
	    {
	        return IsBoxInside(box, 6);
	    }

	    public bool IsBoxInside(BoundingBox3D box, int decimalTolerance)
	    {
	        return IsBoxInside(box, Math.Pow(10, -decimalTolerance));
	    }

	    public bool IsBoxInside(BoundingBox3D box, double tolerance)
	    {
	        // Testing the other box's two corners suffices for axis-aligned boxes.
	        return IsPointInside(box.MinimumPoint, tolerance) && IsPointInside(box.MaximumPoint, tolerance);
	    }

	    public bool IsIntersecting(BoundingBox3D otherBoundingBox3D)
		{
			return IsIntersecting(otherBoundingBox3D, 6);
		}

		public bool IsIntersecting(BoundingBox3D otherBoundingBox3D, int decimalTolerance)
		{
			return IsIntersecting(otherBoundingBox3D, Math.Pow(10, -decimalTolerance));
		}

		public bool IsIntersecting(BoundingBox3D otherBoundingBox3D, double tolerance)
		{
			// Same overlap rule as the 2D box plus a Z pair; touching boxes count as intersecting
			// because tolerance is added to the strict tests.
			return MinimumPoint.X < otherBoundingBox3D.MaximumPoint.X + tolerance
						 && tolerance + MaximumPoint.X > otherBoundingBox3D.MinimumPoint.X 
						 && MinimumPoint.Y < otherBoundingBox3D.MaximumPoint.Y + tolerance 
						 && tolerance + MaximumPoint.Y > otherBoundingBox3D.MinimumPoint.Y 
						 && MinimumPoint.Z < otherBoundingBox3D.MaximumPoint.Z + tolerance 
						 && tolerance + MaximumPoint.Z > otherBoundingBox3D.MinimumPoint.Z;
		}

		/// <summary>
		/// Unions box into this one in place; box must not be null. A box built from empty input
		/// still has corners at the origin, so the union includes it.
		/// </summary>
		public BoundingBox3D Add(BoundingBox3D box)
		{
			MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
			MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

			return this;
		}

		public BoundingBox3D AddRange(IEnumerable<BoundingBox3D> boxes)
		{
			foreach (var box in boxes)
			{
				if (box != null)
				{
					MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
					MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
				}
			}
			
			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

			return this;
		}


		public BoundingBox3D Add(Point3D point)
		{
			// Unlike Add(BoundingBox3D), this calls Add on both corner objects and discards the
			// returned value, without reassigning the corners or recomputing Size.
			MinimumPoint.Add(point);
			MaximumPoint.Add(point);
			return this;
		}

		public BoundingBox3D Subtract(Point3D point)
		{
			// Same pattern as Add(Point3D), using Subtract on each corner.
			MinimumPoint.Subtract(point);
			MaximumPoint.Subtract(point);
			return this;
		}


		public BoundingBox3D DeepCopy()
		{
			// Rebuilds through the point-list constructor, so Size is recomputed from the copied
			// corners rather than copied.
			return new BoundingBox3D(new List<Point3D> { MinimumPoint.DeepCopy(), MaximumPoint.DeepCopy() });
		}

		public BoundingBox3D ShallowCopy()
		{
			return (BoundingBox3D)MemberwiseClone();
		}

		public Point3D Get3DDirection()
		{
			// The Minimum-to-Maximum diagonal serves as the box's direction here and as its line
			// and segment below.
			return new Point3D(MinimumPoint, MaximumPoint);
		}

		public Line3D Get3DLine()
		{
			return Line3D.NewLine().StartPoint(MinimumPoint).EndPoint(MaximumPoint);
		}

		public LineSegment3D Get3DLineSegment()
		{
			return LineSegment3D.NewLineSegment().Point1(MinimumPoint).Point2(MaximumPoint);
		}

		public bool Equals(BoundingBox3D other)
		{
			return Equals(other, 6);
		}

		public bool Equals(BoundingBox3D other, int decimalTolerance)
		{
			return Equals(other, Math.Pow(10, -decimalTolerance));
		}

		public bool Equals(BoundingBox3D other, double tolerance)
		{
			if (other == null)
			{
				return false;
			}
			// Corners compare with Point3D's tolerance Equals; Size is not compared.
			return MaximumPoint.Equals(other.MaximumPoint, tolerance) && MinimumPoint.Equals(other.MinimumPoint, tolerance);
		}

		public LineSegment3D GetIntersection(Line3D line)
		{
			// Each plane passes through a corner with an axis normal, so the three through Minimum
			// hold the low faces and the three through Maximum the high faces. Planes are
			// unbounded, so a hit is kept only if IsPointInside (0.000001) accepts it, and a null
			// point fails that test.
			var planeMinimumYz = new Plane(MinimumPoint, new Point3D(1, 0, 0));
			var pointIntersectionMinimumYz = planeMinimumYz.GetIntersectionPoint(line, 6);
			var planeMinimumXz = new Plane(MinimumPoint, new Point3D(0, 1, 0));
			var pointIntersectionMinimumXz = planeMinimumXz.GetIntersectionPoint(line, 6);
			var planeMinimumYx = new Plane(MinimumPoint, new Point3D(0, 0, 1));
			var pointIntersectionMinimumYx = planeMinimumYx.GetIntersectionPoint(line, 6);

			var planeMaximumYz = new Plane(MaximumPoint, new Point3D(1, 0, 0));
			var pointIntersectionMaximumYz = planeMaximumYz.GetIntersectionPoint(line, 6);
			var planeMaximumXz = new Plane(MaximumPoint, new Point3D(0, 1, 0));
			var pointIntersectionMaximumXz = planeMaximumXz.GetIntersectionPoint(line, 6);
			var planeMaximumYx = new Plane(MaximumPoint, new Point3D(0, 0, 1));
			var pointIntersectionMaximumYx = planeMaximumYx.GetIntersectionPoint(line, 6);

			// Of the hits inside the box on the faces through Minimum, the last one in Yz, Xz, Yx
			// order wins; if there are none the point stays unset until the fallback below.
			Point3D pointKeepPoint2 = null;
			if (IsPointInside(pointIntersectionMinimumYz))
			{
				pointKeepPoint2 = pointIntersectionMinimumYz;
			}
			if (IsPointInside(pointIntersectionMinimumXz))
			{
				pointKeepPoint2 = pointIntersectionMinimumXz;
			}
			if (IsPointInside(pointIntersectionMinimumYx))
			{
				pointKeepPoint2 = pointIntersectionMinimumYx;
			}

			Point3D pointKeepPoint1 = null;
			if (IsPointInside(pointIntersectionMaximumYz))
			{
				pointKeepPoint1 = pointIntersectionMaximumYz;
			}
			if (IsPointInside(pointIntersectionMaximumXz))
			{
				pointKeepPoint1 = pointIntersectionMaximumXz;
			}
			if (IsPointInside(pointIntersectionMaximumYx))
			{
				pointKeepPoint1 = pointIntersectionMaximumYx;
			}

			// A line that misses the box has no segment; when both ends lie on faces of the same
			// side, the missing end is the hit farthest from the one found.
			if (pointKeepPoint2 == null && pointKeepPoint1 == null)
			{
				return null;
			}
			// Example: box (0,0,0)-(10,10,10) and a line along X through (-1,5,5) hit (0,5,5) on
			// the low x face and (10,5,5) on the high one. This list holds at least the end
			// already found, so First below cannot throw.
			var hits = new List<Point3D>
			{
				pointIntersectionMinimumYz, pointIntersectionMinimumXz, pointIntersectionMinimumYx,
				pointIntersectionMaximumYz, pointIntersectionMaximumXz, pointIntersectionMaximumYx
			}.Where(point => IsPointInside(point)).ToList();
			if (pointKeepPoint2 == null)
			{
				pointKeepPoint2 = hits.OrderByDescending(point => point.LengthToPoint(pointKeepPoint1)).First();
			}
			if (pointKeepPoint1 == null)
			{
				pointKeepPoint1 = hits.OrderByDescending(point => point.LengthToPoint(pointKeepPoint2)).First();
			}

			// The segment runs from the Minimum-face hit to the Maximum-face hit when both exist.
			return LineSegment3D.NewLineSegment().Point1(pointKeepPoint2).Point2(pointKeepPoint1);
		}
	}
}
