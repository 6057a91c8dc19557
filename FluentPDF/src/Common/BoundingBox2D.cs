using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq.Extensions;

namespace FluentPDF.Common
{
    /// <summary>
    /// Axis-aligned box held as its minimum corner, maximum corner and their difference (Size).
    /// Every constructor and Add method recomputes Size after the corners change, so the three stay
    /// consistent.
    /// </summary>
    internal class BoundingBox2D : IBoundingBox, IFluentInterface
    {
        public PdfPoint MinimumPoint
        { get; private set; } = new PdfPoint(0, 0);

        public PdfPoint MaximumPoint
        { get; private set; } = new PdfPoint(0, 0);

        public PdfPoint Size
        { get; private set; } = new PdfPoint(0, 0);

        public BoundingBox2D(PdfPoint point1, PdfPoint point2)
        {
            // The minimum and maximum are taken per axis, so any two opposite corners work in
            // either order. For example, (5, 1) and (2, 4) give a minimum of (2, 1) and a maximum
            // of (5, 4).
            MinimumPoint = point1.DeepCopy().MinimumSize(point2);
            MaximumPoint = point1.DeepCopy().MaximumSize(point2);

            // The copy keeps the subtraction from being applied to MaximumPoint itself.
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// Default constructor that creates an empty BoundingBox, ready to be extended by adding points or boxes
        /// </summary>
        public BoundingBox2D()
        {
            // The minimum starts very high and the maximum very low, so the first added point or
            // box replaces both. Until something is added, Size stays (0, 0) rather than the
            // negative span of these start values.
            MinimumPoint = new PdfPoint(1000000, 1000000);
            MaximumPoint = new PdfPoint(-1000000, -1000000);

            Size = new PdfPoint(0, 0);
        }

        public BoundingBox2D(PdfPointInt point1, PdfPointInt point2)
        {
            var minimumPointInt = point1.DeepCopy().MinimumSize(point2);
            var maximumPointInt = point1.DeepCopy().MaximumSize(point2);

            MinimumPoint = new PdfPoint(minimumPointInt.GetX(), minimumPointInt.GetY());
            MaximumPoint = new PdfPoint(maximumPointInt.GetX(), maximumPointInt.GetY());

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        public BoundingBox2D(IReadOnlyCollection<PdfPoint> boundingPoints2D)
        {
            // An empty collection leaves both corners at (0, 0) and Size at zero.
            if (!boundingPoints2D.Any())
                return;

            MinimumPoint = new PdfPoint(boundingPoints2D.Min(point2D => point2D.GetX()),
                                        boundingPoints2D.Min(point2D => point2D.GetY()));
            MaximumPoint = new PdfPoint(boundingPoints2D.Max(point2D => point2D.GetX()),
                                        boundingPoints2D.Max(point2D => point2D.GetY()));

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        public BoundingBox2D(IReadOnlyCollection<PdfPointInt> boundingPoints2D)
        {
            // The integer points are converted to doubles first so that Min and Max run over
            // double coordinates.
            var doubleHelperList = boundingPoints2D.Select(x => new PdfPoint(x)).ToList();

            // An empty collection leaves both corners at (0, 0) and Size at zero.
            if (!boundingPoints2D.Any())
                return;

            MinimumPoint = new PdfPoint(doubleHelperList.Min(point2D => point2D.GetX()),
                                        doubleHelperList.Min(point2D => point2D.GetY()));
            MaximumPoint = new PdfPoint(doubleHelperList.Max(point2D => point2D.GetX()),
                                        doubleHelperList.Max(point2D => point2D.GetY()));

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        public BoundingBox2D(IList<BoundingBox2D> boundingPoints2D)
        {
            // An empty list leaves both corners at (0, 0) and Size at zero.
            if (!boundingPoints2D.Any())
                return;

            for (var i = 0; i < boundingPoints2D.Count; i++)
            {
                // Null entries are removed from the caller's list in place. The index steps back
                // so the element that shifts into the freed slot is still checked.
                if (boundingPoints2D[i] == null)
                {
                    boundingPoints2D.RemoveAt(i);
                    i--;
                }
            }

            if (!boundingPoints2D.Any())
                return;

            MinimumPoint = new PdfPoint(boundingPoints2D.Min(item => item.MinimumPoint.GetX()),
                                        boundingPoints2D.Min(item => item.MinimumPoint.GetY()));
            MaximumPoint = new PdfPoint(boundingPoints2D.Max(item => item.MaximumPoint.GetX()),
                                        boundingPoints2D.Max(item => item.MaximumPoint.GetY()));

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// A null list, or one that holds only nulls, leaves both corners at (0, 0) and Size at
        /// zero.
        /// </summary>
        public BoundingBox2D(IList<IBoundingBox> boundingBoxes)
        {
            if (boundingBoxes == null)
                return;

            for (var i = 0; i < boundingBoxes.Count; i++)
            {
                // Null entries are removed from the caller's list in place. The index steps back
                // so the element that shifts into the freed slot is still checked.
                if (boundingBoxes[i] == null)
                {
                    boundingBoxes.RemoveAt(i);
                    i--;
                }
            }

            if (!boundingBoxes.Any())
            {
                return;
            }

            var firstItemInBox = boundingBoxes.First();
            MinimumPoint = firstItemInBox.LeftLowerCorner().DeepCopy();
            MaximumPoint = firstItemInBox.RightTopCorner().DeepCopy();

            foreach (var box in boundingBoxes.Skip(1))
            {
                MinimumPoint = MinimumPoint.MinimumSize(box.LeftLowerCorner());
                MaximumPoint = MaximumPoint.MaximumSize(box.RightTopCorner());
            }

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// Takes the given point objects without recomputing Size. DeepCopy uses it to carry the
        /// values over unchanged.
        /// </summary>
        private BoundingBox2D(PdfPoint minimumPoint, PdfPoint maximumPoint, PdfPoint size)
        {
            MinimumPoint = minimumPoint;
            MaximumPoint = maximumPoint;
            Size = size;
        }

        /// <summary>
        /// Checks if the two bounding boxes are intersecting.
        /// </summary>
        /// <param name="otherBoundingBox2D"> The other bounding box. </param>
        /// <returns> True if bounding boxes are intersecting. </returns>
        public bool IsIntersecting(BoundingBox2D otherBoundingBox2D)
        {
            // Boxes are compared with a tolerance of 10^-6, which is finer than the 10^-4 used by
            // the point tests.
            return IsIntersecting(otherBoundingBox2D, 6);
        }

        /// <summary>
        /// Checks if the two bounding boxes are intersecting.
        /// </summary>
        /// <param name="otherBoundingBox2D"> The other bounding box. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True if bounding boxes are intersecting. </returns>
        public bool IsIntersecting(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
        {
            if (otherBoundingBox2D == null)
                return false;

            // For example, a decimalTolerance of 6 gives 0.000001.
            var tolerance = Math.Pow(10, -decimalTolerance);

            // The tolerance widens both boxes, so boxes that only touch count as intersecting. For
            // example, x ranges [0, 1] and [1, 2] pass, because 1 + 0.000001 > 1.
            var intersectionPoint = MinimumPoint.GetX() < otherBoundingBox2D.MaximumPoint.GetX() + tolerance
                 && tolerance + MaximumPoint.GetX() > otherBoundingBox2D.MinimumPoint.GetX()
                 && MinimumPoint.GetY() < otherBoundingBox2D.MaximumPoint.GetY() + tolerance
                 && tolerance + MaximumPoint.GetY() > otherBoundingBox2D.MinimumPoint.GetY();

            return intersectionPoint;
        }

        /// <summary>
        /// Checks whether a line intersects the bounding box
        /// </summary>
        /// <param name="line"> The potentially intersecting line </param>
        /// <returns> A list of the two endpoints of the line. Null if no intersection </returns>
        public List<PdfPoint> GetLineIntersectionPoints(PdfLine line)
        {
            // A line through a corner meets two edges at the same point. Sorting by x and then y,
            // and then removing duplicates, collapses such hits, so the first and last entries are
            // the entry and exit points.
            var distinctList = GetPointIntersection(false, line)
                              .Concat(GetPointIntersection(true, line))
                              .OrderBy(x => x.GetX())
                              .ThenBy(x => x.GetY())
                              .DistinctBy(x => new PdfPoint(x.GetX(), x.GetY()))
                              .ToList();

            var returnList = new List<PdfPoint>
            {
                distinctList.FirstOrDefault(),
                distinctList.LastOrDefault()
            };

            // No hit on any edge means the line misses the box, and null is returned rather than
            // an empty list.
            if (!distinctList.Any())
                return null;

            return returnList;
        }

        /// <summary>
        /// Checks whether a LineSegment intersects the bounding Box
        /// </summary>
        /// <param name="line"> The potentially intersecting line segment </param>
        /// <returns> A list of the two endpoints of the line. Null if no intersection </returns>
        public List<PdfPoint> GetLineIntersectionPoints(PdfLineSegment line)
        {
            // The segment is first extended to an infinite line. Only the hits that also lie
            // within the segment's own box are kept.
            var boundingBoxOfLine = new BoundingBox2D(line.LeftLowerCorner(), line.RightTopCorner());
            var lineElongated = GetLineIntersectionPoints(new PdfLine(line.Point1, line.Point2));

            if (lineElongated == null)
                return null;

            var lineIntersectionPoints = new List<PdfPoint>();
            foreach (var elongatedPoint in lineElongated)
            {
                if (boundingBoxOfLine.IsPointInside(elongatedPoint))
                    lineIntersectionPoints.Add(elongatedPoint);
            }

            // Null is returned when the box edges are crossed only by the extension of the
            // segment.
            if (!lineIntersectionPoints.Any())
                return null;

            return lineIntersectionPoints;
        }

        /// <summary>
        /// Returns the point of intersection of the line with the bounding box.
        /// </summary>
        /// <param name="bottomAndLeftEdge"> True for bottom and left edge, false for top and right edge. </param>
        /// <param name="line"> The line to intersect. </param>
        /// <returns> Point of intersection </returns>
        public List<PdfPoint> GetPointIntersection(bool bottomAndLeftEdge, PdfLine line)
        {
            var pointsOfIntersection = new List<PdfPoint>();
            var edgePoint = bottomAndLeftEdge ? MinimumPoint : MaximumPoint;

            // Because Direction is a unit vector, lambda is the distance along the line. A
            // direction component of zero makes lambda infinite or NaN, so the resulting point
            // fails the inside test and only the other edge contributes.
            var intersectionLambda = (edgePoint.GetX() - line.Point.GetX()) / line.Direction.GetX();
            var pointOfIntersection = line.GetPointOnLine(intersectionLambda);

            if (IsPointInside(pointOfIntersection))
                pointsOfIntersection.Add(pointOfIntersection);

            intersectionLambda = (edgePoint.GetY() - line.Point.GetY()) / line.Direction.GetY();
            pointOfIntersection = line.GetPointOnLine(intersectionLambda);

            if (IsPointInside(pointOfIntersection))
                pointsOfIntersection.Add(pointOfIntersection);

            return pointsOfIntersection;
        }

        /// <summary>
        /// Check if the given bounding box is inside the current bounding box (edges not excluded).
        /// </summary>
        /// <param name="otherBoundingBox2D"> The other bounding box. </param>
        /// <returns> True, if box is inside bounding box. </returns>
        public bool IsBoxInside(BoundingBox2D otherBoundingBox2D)
        {
            return IsBoxInside(otherBoundingBox2D, 6);
        }

        /// <summary>
        /// Check if the given bounding box is inside the current bounding box (edges not excluded).
        /// </summary>
        /// <param name="otherBoundingBox2D"> The other bounding box. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if box is inside bounding box. </returns>
        public bool IsBoxInside(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
        {
            if (otherBoundingBox2D == null)
                return false;

            // Both corners of an axis-aligned box lying inside this box is enough for the whole
            // box to lie inside.
            return IsPointInside(otherBoundingBox2D.MinimumPoint, decimalTolerance) &&
                   IsPointInside(otherBoundingBox2D.MaximumPoint, decimalTolerance);
        }

        /// <summary>
        /// Check if the given point in inside the bounding box (edges not excluded).
        /// </summary>
        /// <param name="point"> Point to check. </param>
        /// <returns> True, if point is inside bounding box. </returns>
        public bool IsPointInside(PdfPoint point)
        {
            // Points are tested with a tolerance of 10^-4, so a point up to 0.0001 outside an edge
            // still counts as inside.
            return IsPointInside(point, 4);
        }

        /// <summary>
        /// Check if the given point in inside the bounding box (edges not excluded).
        /// </summary>
        /// <param name="point"> Point to check. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if point is inside bounding box. </returns>
        public bool IsPointInside(PdfPoint point, int decimalTolerance)
        {
            if (point == null)
                return false;

            return IsXInside(point.GetX(), decimalTolerance) && IsYInside(point.GetY(), decimalTolerance);
        }

        /// <summary>
        /// Check if the given point in inside the bounding box (edges are excluded).
        /// </summary>
        /// <param name="point"> Point to check. </param>
        /// <returns> True, if point is inside bounding box. </returns>
        public bool IsPointInsideNotOnEdge(PdfPoint point)
        {
            return IsPointInsideNotOnEdge(point, 4);
        }

        /// <summary>
        /// Check if the given point in inside the bounding box (edges are excluded).
        /// </summary>
        /// <param name="point"> Point to check. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if point is inside bounding box. </returns>
        public bool IsPointInsideNotOnEdge(PdfPoint point, int decimalTolerance)
        {
            if (point == null)
                return false;

            return IsXInsideNotOnEdge(point.GetX(), decimalTolerance) && IsYInsideNotOnEdge(point.GetY(), decimalTolerance);
        }

        /// <summary>
        /// Check if the given x coordinate is inside the bounding box.
        /// </summary>
        /// <param name="x"> x coordinate to check. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if x-coordinate is inside min and max x-coordinate of the bounding box. </returns>
        public bool IsXInside(double x, int decimalTolerance = 4)
        {
            return MinimumPoint.GetX() - Math.Pow(10, -decimalTolerance) <= x &&
                   x <= MaximumPoint.GetX() + Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// Check if the given x coordinate is inside the bounding box (edges are excluded).
        /// </summary>
        /// <param name="x"> x coordinate to check. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if x-coordinate is inside min and max x-coordinate of the bounding box. </returns>
        public bool IsXInsideNotOnEdge(double x, int decimalTolerance = 4)
        {
            // The tolerance shrinks the range instead of widening it. For example, with a minimum
            // of 0 and decimalTolerance 4, x must be at least 0.0001.
            return MinimumPoint.GetX() + Math.Pow(10, -decimalTolerance) <= x &&
                   x <= MaximumPoint.GetX() - Math.Pow(10, -decimalTolerance);;
        }

        /// <summary>
        /// Check if the given y coordinate is inside the bounding box.
        /// </summary>
        /// <param name="y"> y coordinate to check. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if y-coordinate is inside min and max y-coordinate of the bounding box. </returns>
        public bool IsYInside(double y, int decimalTolerance = 4)
        {
            return MinimumPoint.GetY() - Math.Pow(10, -decimalTolerance) <= y &&
                   y <= MaximumPoint.GetY() + Math.Pow(10, -decimalTolerance);;
        }

        /// <summary>
        /// Check if the given y coordinate is inside the bounding box (edges are excluded).
        /// </summary>
        /// <param name="y"> y coordinate to check. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if y-coordinate is inside min and max y-coordinate of the bounding box. </returns>
        public bool IsYInsideNotOnEdge(double y, int decimalTolerance = 4)
        {
            return MinimumPoint.GetY() + Math.Pow(10, -decimalTolerance) <= y &&
                   y <= MaximumPoint.GetY() - Math.Pow(10, -decimalTolerance);;
        }

        /// <summary>
        /// Add new bounding box. (Change size)
        /// </summary>
        /// <param name="box"> Bounding box to add. </param>
        /// <returns> Itself. </returns>
        public BoundingBox2D Add(BoundingBox2D box)
        {
            if (box == null)
                return this;

            // The result is assigned back, so this box ends up holding whatever point objects
            // MinimumSize and MaximumSize return.
            MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
            MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

            return this;
        }

        /// <summary>
        /// Add new bounding boxes. (Change size)
        /// </summary>
        /// <param name="boxes"> Enumerable of bounding boxes. </param>
        /// <returns> Itself. </returns>
        public BoundingBox2D AddRange(IEnumerable<BoundingBox2D> boxes)
        {
            if (boxes == null)
                return this;

            foreach (var box in boxes)
            {
                if (box == null)
                    continue;

                MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
                MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
            }

            // Size is recomputed once, after all boxes have been merged.
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
            return this;
        }

        /// <summary>
        /// Add new points. (Change size)
        /// </summary>
        /// <param name="points"> Enumerable of points. </param>
        /// <returns> Itself. </returns>
        public BoundingBox2D AddRange(IEnumerable<PdfPoint> points)
        {
            if (points == null)
                return this;

            foreach (var point in points)
            {
                Add(point);
            }

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
            return this;
        }

        /// <summary>
        /// Add new points. (Change size)
        /// </summary>
        /// <param name="points"> Enumerable of points. </param>
        /// <returns> Itself. </returns>
        public BoundingBox2D AddRange(IEnumerable<PdfPointInt> points)
        {
            if (points == null)
                return this;

            foreach (var point in points)
            {
                Add(point);
            }

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
            return this;
        }

        /// <summary>
        /// Add point. (Change size)
        /// </summary>
        /// <param name="point"> Point to add. </param>
        /// <returns> Itself. </returns>
        public BoundingBox2D Add(PdfPoint point)
        {
            MinimumPoint = MinimumPoint.MinimumSize(point);
            MaximumPoint = MaximumPoint.MaximumSize(point);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

            return this;
        }

        /// <summary>
        /// Add point. (Change size)
        /// </summary>
        /// <param name="point"> Point to add. </param>
        /// <returns> Itself. </returns>
        public BoundingBox2D Add(PdfPointInt point)
        {

            // A null point leaves the box unchanged.
            if (point == null)
                return this;

            var pointDouble = new PdfPoint(point.GetX(), point.GetY());
            MinimumPoint = MinimumPoint.MinimumSize(pointDouble);
            MaximumPoint = MaximumPoint.MaximumSize(pointDouble);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

            return this;
        }

        /// <summary>
        /// Creates a copy of a bounding box
        /// </summary>
        /// <returns> A deepcopy of a bounding box </returns>
        public BoundingBox2D DeepCopy()
        {
            // Each point is copied, so changes to the copy do not reach this box.
            return new BoundingBox2D(MinimumPoint.DeepCopy(), MaximumPoint.DeepCopy(), Size.DeepCopy());
        }

        /// <summary>
        /// Get the x-, and y-location of the left lower corner (minimum point)
        /// </summary>
        /// <returns> The object at its left lower corner </returns>
        public PdfPoint LeftLowerCorner()
        {
            // Returns the stored point object itself, not a copy.
            return MinimumPoint;
        }

        /// <summary>
        /// Get the x-, and y-location of the right top corner (maximum point)
        /// </summary>
        /// <returns> The surface of the object in view at its max point </returns>
        public PdfPoint RightTopCorner()
        {
            // Returns the stored point object itself, not a copy.
            return MaximumPoint;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
