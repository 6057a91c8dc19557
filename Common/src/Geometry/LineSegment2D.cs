/*
 * Represents a 2D line segment by two endpoints, normally ordered so that Point1 has the smaller
 * X, or the smaller Y when the X values differ by less than 1e-6. Translation, rounding, offset
 * and scaling change the stored points in place and return the same instance. Intersection,
 * parallel and on-segment queries hand the segment to calculator objects and return tolerance
 * builders; the caller picks the tolerance to get the result. The collinear tools group segments
 * that lie on one line, sort them by Point1, and then widen, merge or cut them using those
 * intersection queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry.Builder;
using Common.Geometry.Builder.LineSegment;
using Common.Geometry.Common;
using Common.Geometry.Intersection;
using Common.Geometry.IsOn;
using Common.Geometry.LineRayCalculations;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl;
using Math = System.Math;

namespace Common.Geometry
{
    using Math = System.Math;
    /// <summary>
    /// Most interfaces are met by thin wrappers; the collinear helpers further down call back into
    /// IsIntersecting and GetIntersection on the same class.
    /// </summary>
    public class LineSegment2D : ILine2DExtensions,
        IDirection<Point2D>,
        ILine2D<LineSegment2D, LineSegment3D>,
        IDistance<Point2D>,
        IGeometry2D<LineSegment2D>,
        IFloatingEquatable<LineSegment2D>,
        IEquatable<LineSegment2D>,
        IAddSubtractPoint<LineSegment2D, Point2D>,
        ICloneable<LineSegment2D>,
        IBox2DExtension,
        IGlobalTransformation<LineSegment3D>,
        IScale<LineSegment2D>,
        ICenter<Point2D>,
        ILineSegmentIntersections2D,
        ILineRayIntersectionCount
    {
        /// <summary>
        /// After FixPointOrder this is the left endpoint, or the lower one on a near-vertical
        /// segment; segments built with fixPointOrder false keep the order they were given.
        /// </summary>
        public Point2D Point1 { get; private set; }
        public Point2D Point2 { get; private set; }

        /// <summary>
        /// Passing false keeps the given direction, which MergeConnectedLineSegments relies on when
        /// it builds candidate spans from one segment's Point1 to another's ends.
        /// </summary>
        public LineSegment2D(Point2D point1, Point2D point2, bool fixPointOrder = true)
        {
            Point1 = point1.DeepCopy();
            Point2 = point2.DeepCopy();

            if (fixPointOrder)
            {
                FixPointOrder();
            }
        }

        /// <summary>
        /// Unlike the other constructor, this one always normalizes the point order.
        /// </summary>
        public LineSegment2D(LineSegment3D lineSegment3D)
        {
            Point1 = lineSegment3D.Point1.DeepCopy();
            Point2 = lineSegment3D.Point2.DeepCopy();
            FixPointOrder();
        }

        /// <summary>
        /// Six decimals becomes an absolute tolerance of 1e-6 in the double overload.
        /// </summary>
        public bool Equals(LineSegment2D other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// The decimal count becomes a power of ten, so 3 gives Math.Pow(10, -3) = 0.001 on each
        /// coordinate comparison.
        /// </summary>
        public bool Equals(LineSegment2D other, int decimalTolerance)
        {
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Order-insensitive: (0,0)-(1,1) equals (1,1)-(0,0) even when neither was normalized.
        /// List.Remove in GetLineSegmentsByLineOrderedByPoint1 goes through this comparison.
        /// </summary>
        public bool Equals(LineSegment2D other, double tolerance)
        {
            if (other == null)
            {
                return false;
            }

            if (Point1.Equals(other.Point1, tolerance) && Point2.Equals(other.Point2, tolerance))
            {
                return true;
            }

            if (Point1.Equals(other.Point2, tolerance) && Point2.Equals(other.Point1, tolerance))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Built from the same endpoint vector as GetVector, then normalized to length one.
        /// </summary>
        public Point2D GetDirection()
        {
            return new Point2D(Point1, Point2).ConvertToUnitVector();
        }

        /// <summary>
        /// Translation keeps both points in the same relative order, so no reorder is needed,
        /// unlike Round.
        /// </summary>
        public LineSegment2D Add(Point2D pointToAdd)
        {
            Point1.Add(pointToAdd);
            Point2.Add(pointToAdd);

            return this;
        }

        public LineSegment2D Subtract(Point2D pointToSubtract)
        {
            Point1.Subtract(pointToSubtract);
            Point2.Subtract(pointToSubtract);

            return this;
        }

        /// <summary>
        /// Rounding can bring two X values together, so the order is checked again. For example,
        /// (1.2, 3) and (1.4, 1) rounded to 0 decimals both get X = 1, and the lower Y then becomes
        /// Point1.
        /// </summary>
        public LineSegment2D Round(int decimals)
        {
            Point1.Round(decimals);
            Point2.Round(decimals);
            FixPointOrder();

            return this;
        }

        /// <summary>
        /// The infinite line through both endpoints. The same-line tests and DistanceToPoint work
        /// against it.
        /// </summary>
        public Line2D GetLine()
        {
            return Line2D.NewLine()
                .StartPoint(Point1)
                .EndPoint(Point2);
        }

        public Point2D GetVector()
        {
            return new Point2D(Point1, Point2);
        }

        public double GetLength()
        {
            return GetVector().GetLength();
        }

        /// <summary>
        /// Point1 + (Point2 − Point1) × 0.5. The copies keep the in-place Subtract, Scale and Add
        /// from changing the endpoints. For (0,0)-(4,2) this gives (2,1).
        /// </summary>
        public Point2D GetCenter()
        {
            return Point1.DeepCopy().Add(Point2.DeepCopy().Subtract(Point1).Scale(0.5));
        }

        /// <summary>
        /// The two endpoints are opposite corners of the box, whatever their order.
        /// </summary>
        public BoundingBox2D GetBoundingBox2D()
        {
            return new BoundingBox2D(Point1, Point2);
        }

        /// <summary>
        /// The line, arc and circle variants return an initialized tolerance builder. The segment
        /// and ray variants return the calculator itself, which lets callers first choose
        /// OnlyParallelIntersections or IncludeParallelIntersections.
        /// </summary>
        public IToleranceBuilder<Point2D> GetIntersection(Line2D line2D)
        {
            return new Line2DLineSegment2DIntersection(line2D, this)
                .InitializeToleranceBuilder();
        }

        public ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment2D)
        {
            return new LineSegments2DIntersection(this, lineSegment2D);
        }

        public ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineRay lineRay)
        {
            return new LineSegment2DLineRayIntersection(lineRay, this);
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc2D)
        {
            return new ArcLineSegment2DIntersection(arc2D, this)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle2D)
        {
            return new CircleLineSegment2DIntersection(circle2D, this)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Line2D line2D)
        {
            return new Line2DLineSegment2DIsIntersecting(line2D, this)
                .InitializeToleranceBuilder();
        }

        public ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineRay lineRay)
        {
            return new LineSegment2DLineRayIsIntersecting(lineRay, this);
        }

        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc2D)
        {
            return new ArcLineSegment2DIsIntersecting(arc2D, this)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle2D)
        {
            return new CircleLineSegment2DIsIntersecting(circle2D, this)
                .InitializeToleranceBuilder();
        }

        public ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment2D)
        {
            return new LineSegments2DIsIntersecting(this, lineSegment2D);
        }

        public ILineRayGeometry CreateGeometry()
        {
            return new LineRayGeometry();
        }

        /// <summary>
        /// Plural form for the ray: built from its own calculator and initialized here, unlike
        /// GetIntersection(LineRay), which returns the uninitialized calculator.
        /// </summary>
        public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay lineRay)
        {
            return new LineSegment2DLineRayIntersections(lineRay, this)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// Both endpoints are returned regardless of the direction argument.
        /// </summary>
        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            return new List<Point2D>
            {
                Point1.DeepCopy(),
                Point2.DeepCopy()
            };
        }

        /// <summary>
        /// Compares this segment's unit direction with the given direction using the tolerance the
        /// caller chooses.
        /// </summary>
        public IToleranceBuilder<bool> IsParallel(Point2D direction)
        {
            return new IsParallelToleranceCalculator(GetDirection(), direction)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// Counts the points that the segment–ray intersection calculator finds, at the caller's
        /// tolerance.
        /// </summary>
        public IToleranceBuilder<int> IntersectionCount(LineRay lineRay)
        {
            return new CalculateToleranceCounter<Point2D>(new LineSegment2DLineRayIntersection(lineRay, this))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnLineSegment(this, point)
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// These shortcuts finish each builder with ToleranceDefault instead of a caller-chosen
        /// tolerance.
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

        /// <summary>
        /// Widens this segment over the collinear segments that touch it. This segment's own Point1
        /// and Point2 are updated along the way, and the result is built from them. Example: this
        /// (2,0)-(4,0) with (0,0)-(2,0) and (4,0)-(6,0) gives (0,0)-(6,0), provided the touching
        /// ends count as intersecting.
        /// </summary>
        public LineSegment2D ConnectLineSegments(IEnumerable<LineSegment2D> otherLineSegments, int decimalTolerance = 6)
        {
            // Works on a copied list, because GetLineSegmentsOnSameLine removes entries from the
            // list it is given.
            var parallelLineSegments = GetLineSegmentsOnSameLine(otherLineSegments.ToList(), decimalTolerance).ToList();

            return NewLineSegment()
                .Point1(GetMinimumConnectedLineSegmentPoint(parallelLineSegments, decimalTolerance))
                .Point2(GetMaximumConnectedLineSegmentPoint(parallelLineSegments, decimalTolerance));
        }

        /// <summary>
        /// Each group of segments on one line is sorted by Point1 and scanned left to right.
        /// Intersecting neighbours are folded into one segment, and separate ones are emitted as
        /// they are.
        /// </summary>
        public IEnumerable<LineSegment2D> MergeConnectedLineSegments(IEnumerable<LineSegment2D> segments)
        {
            // The copied list is emptied by the grouping helper, so the caller's sequence is left
            // untouched.
            var dictionaryLineSegments = GetLineSegmentsByLineOrderedByPoint1(segments.ToList().ToList());
            var newLineSegments = new List<LineSegment2D>();

            foreach (var parallelLineSegments in dictionaryLineSegments.Values)
            {
                // Records whether the last loop step merged. It is also true when a group has one
                // segment and the loop never runs, so that segment is still emitted below.
                var condition = true;
                for (var i = 0; i < parallelLineSegments.Count - 1; i++)
                {
                    condition = true;
                    if (parallelLineSegments[i].IsIntersecting(parallelLineSegments[i + 1]).ToleranceDefault())
                    {
                        // Overlapping or touching neighbours are replaced by the longest span
                        // between one segment's Point1 and any end of the other, or the first
                        // segment itself when it contains the other. These candidates keep the
                        // given direction.
                        var possibleLines = new List<LineSegment2D>
                        {
                            new LineSegment2D(parallelLineSegments[i].Point1, parallelLineSegments[i + 1].Point1, false),
                            new LineSegment2D(parallelLineSegments[i].Point1, parallelLineSegments[i + 1].Point2, false),

                            new LineSegment2D(parallelLineSegments[i + 1].Point1, parallelLineSegments[i].Point1, false),
                            new LineSegment2D(parallelLineSegments[i + 1].Point1, parallelLineSegments[i].Point2, false),
                            new LineSegment2D(parallelLineSegments[i].Point1, parallelLineSegments[i].Point2, false)
                        };

                        // Exact length equality is safe here because each candidate is compared
                        // with lengths computed from the same objects; ties go to the earliest
                        // candidate. For (0,0)-(2,0) and (1,0)-(3,0), the lengths are 1, 3, 1, 1
                        // and 2, so (0,0)-(3,0) wins.
                        parallelLineSegments[i] = possibleLines
                            .First(x => x.GetLength().Equals(possibleLines.Select(y => y.GetLength()).Max()));

                        parallelLineSegments.RemoveAt(i + 1);
                        // The decrement cancels the loop's increment, so the merged segment is
                        // tested again against its new right neighbour.
                        i--;
                    }
                    else
                    {
                        newLineSegments.Add(parallelLineSegments[i]);

                        // The last element never becomes index i, so it is emitted here when the
                        // second-to-last one is.
                        if (parallelLineSegments.Count - 2 == i)
                        {
                            newLineSegments.Add(parallelLineSegments[i + 1]);
                        }

                        condition = false;
                    }
                }

                // After a final merge, the merged segment sits at the end of the list and has not
                // been emitted yet.
                if (condition)
                {
                    newLineSegments.Add(parallelLineSegments[parallelLineSegments.Count - 1]);
                }
            }

            return newLineSegments;
        }

        /// <summary>
        /// Returns what is left of this segment after the collinear overlap with the other is cut
        /// away: nothing, one piece or two pieces.
        /// </summary>
        public IEnumerable<LineSegment2D> RemovePartOfLineSegment(LineSegment2D otherLineSegment2DSegment,
            int decimalTolerance = 6)
        {
            // This exact-match shortcut always uses 6 decimals and only matches when the endpoints
            // are in the same order; reversed matches go through the intersection path.
            if (Point1.Equals(otherLineSegment2DSegment.Point1, 6) && Point2.Equals(otherLineSegment2DSegment.Point2, 6))
            {
                return new List<LineSegment2D>();
            }

            var intersections = GetIntersection(otherLineSegment2DSegment)
                .OnlyParallelIntersections()
                .Tolerance(decimalTolerance);

            // Fewer than two shared points means no overlap along a stretch, such as a single
            // touching point, so this same instance is returned unchanged.
            if (intersections.Count < 2)
            {
                return new List<LineSegment2D>
                {
                    this
                };
            }

            var firstIntersection = intersections.First();
            var secondIntersection = intersections.Last();

            FixPointOrder();

            // These cases treat the first intersection as the one toward Point1 and the last as
            // the one toward Point2. Cutting (3,0)-(5,0) from (0,0)-(10,0) gives the two-piece
            // case, (0,0)-(3,0) and (10,0)-(5,0).
            if (firstIntersection.Equals(Point1, decimalTolerance) &&
                secondIntersection.Equals(Point2, decimalTolerance))
            {
                return new List<LineSegment2D>();
            }

            if (firstIntersection.Equals(Point1, decimalTolerance))
            {
                return new List<LineSegment2D>
                {
                    NewLineSegment()
                        .Point1(secondIntersection)
                        .Point2(Point2)
                };
            }

            if (secondIntersection.Equals(Point2, decimalTolerance))
            {
                return new List<LineSegment2D>
                {
                    NewLineSegment()
                        .Point1(Point1)
                        .Point2(firstIntersection)
                };
            }

            return new List<LineSegment2D>
            {
                NewLineSegment()
                    .Point1(Point1)
                    .Point2(firstIntersection),
                NewLineSegment()
                    .Point1(Point2)
                    .Point2(secondIntersection)
            };
        }

        /// <summary>
        /// Subtracts every given segment. Each remaining piece is cut again by the others until a
        /// full pass changes nothing.
        /// </summary>
        public IEnumerable<LineSegment2D> RemovePartOfLineSegment(IEnumerable<LineSegment2D> otherLineSegment2DSegments,
            int decimalTolerance = 6)
        {
            var otherLineSegments = otherLineSegment2DSegments.ToList();

            if (!otherLineSegments.Any())
            {
                return new List<LineSegment2D>
                {
                    this
                };
            }

            if (otherLineSegments.Count == 1)
            {
                return RemovePartOfLineSegment(otherLineSegments.First(), decimalTolerance);
            }

            var anyChange = true;
            // The first segment is applied once here, so the passes below only use the rest
            // through Skip(1).
            var newSegments = RemovePartOfLineSegment(otherLineSegments.First(), decimalTolerance).ToList();

            // Each change breaks out of the inner loop and edits the list while the for loop keeps
            // going. Repeating whole passes until none changes anything also covers pieces skipped
            // after a removal shifts the list.
            while (anyChange)
            {
                anyChange = false;
                for (var index = 0; index < newSegments.Count; index++)
                {
                    var lineSegment = newSegments[index];
                    foreach (var otherLineSegment in otherLineSegments.Skip(1))
                    {
                        var remainingSegments = lineSegment.RemovePartOfLineSegment(otherLineSegment, decimalTolerance).ToList();

                        if (!remainingSegments.Any())
                        {
                            newSegments.RemoveAt(index);
                            anyChange = true;
                            break;
                        }

                        if (remainingSegments.Count == 2)
                        {
                            newSegments.RemoveAt(index);
                            newSegments.AddRange(remainingSegments);
                            anyChange = true;
                            break;
                        }

                        // An unchanged piece comes back as the same instance and so compares
                        // equal. A shortened single piece differs, and it replaces the original.
                        if (!remainingSegments.First().Equals(lineSegment))
                        {
                            newSegments.RemoveAt(index);
                            newSegments.AddRange(remainingSegments);
                            anyChange = true;
                            break;
                        }
                    }
                }
            }

            // Output is ordered by Point1 X, then Y, so the result does not depend on the order in
            // which pieces were split.
            return newSegments.OrderBy(x => x.Point1.X).ThenBy(x => x.Point1.Y);
        }

        /// <summary>
        /// Each endpoint is placed in 3D by the same rotation and placement, and the 3D segment is
        /// built from the two results.
        /// </summary>
        public LineSegment3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            var transformedPoint1 = Point1.TransformLocalToGlobal(quaternion, placement);
            var transformedPoint2 = Point2.TransformLocalToGlobal(quaternion, placement);

            return LineSegment3D.NewLineSegment()
                .Point1(transformedPoint1)
                .Point2(transformedPoint2);
        }

        /// <summary>
        /// Checks every unordered pair once. A pair overlaps when its parallel intersection gives
        /// more than one point, so segments that only touch at an end do not count.
        /// </summary>
        public bool AnyLineSegmentsOverlapping(List<LineSegment2D> lineSegments, int decimalTolerance = 6)
        {
            for (var i = 0; i < lineSegments.Count - 1; i++)
            {
                var secondLineSegments = lineSegments.Skip(i + 1);
                foreach (var lineSegment in secondLineSegments)
                {
                    var intersections = lineSegment.GetIntersection(lineSegments[i])
                        .OnlyParallelIntersections()
                        .Tolerance(decimalTolerance);

                    if (1 < intersections.Count)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when the parallel intersection with the given segment gives at least one point,
        /// which a single shared end can satisfy.
        /// </summary>
        public bool IsOn(LineSegment2D lineSegment2DSegment, int decimalTolerance = 6)
        {
            return GetIntersection(lineSegment2DSegment).OnlyParallelIntersections().Tolerance(decimalTolerance).Any();
        }

        private Point2D GetMinimumConnectedLineSegmentPoint(
            IEnumerable<LineSegment2D> otherLineSegments,
            int decimalTolerance = 6)
        {
            // Candidates are sorted from the largest Point1 down and compared with a rounded
            // tolerance. Point1 is replaced whenever a touching segment starts lower in X, or at
            // the same X lower in Y, by more than the tolerance.
            foreach (var otherLineSegment in
                otherLineSegments
                    .OrderByDescending(x => x.Point1.X.Round(decimalTolerance))
                    .ThenByDescending(x => x.Point1.Y.Round(decimalTolerance))
                    .ToList()
            )
            {
                // This segment is excluded by equality, and each candidate is tested against the
                // current, possibly widened Point1. The descending order reaches the nearest
                // segment first, which lets a chain of touching segments extend the start step by
                // step.
                if (!otherLineSegment.Equals(this, decimalTolerance) && otherLineSegment.IsIntersecting(this)
                        .OnlyParallelIntersections().Tolerance(decimalTolerance))
                {
                    if (otherLineSegment.Point1.X + Math.Pow(10, -decimalTolerance) < Point1.X ||
                        (Math.Abs(otherLineSegment.Point1.X - Point1.X) <= Math.Pow(10, -decimalTolerance) &&
                         otherLineSegment.Point1.Y + Math.Pow(10, -decimalTolerance) < Point1.Y))
                    {
                        Point1 = otherLineSegment.Point1.DeepCopy();
                    }
                }
            }

            return Point1;
        }

        /// <summary>
        /// Ascending order lets a chain of touching segments push Point2 forward one link at a
        /// time. Unlike the minimum search, the Y comparison here has no tolerance.
        /// </summary>
        private Point2D GetMaximumConnectedLineSegmentPoint(
            IEnumerable<LineSegment2D> otherLineSegments,
            int decimalTolerance = 6)
        {
            // Candidates are sorted from the smallest Point1 up. Point2 grows whenever a touching
            // segment ends further in X, or at the same X further in Y.
            foreach (var otherLineSegment in
                otherLineSegments.OrderBy(x => x.Point1.X).ThenBy(x => x.Point1.Y).ToList())
            {
                if (!otherLineSegment.Equals(this, decimalTolerance) && otherLineSegment.IsIntersecting(this)
                        .IncludeParallelIntersections().Tolerance(decimalTolerance))
                {
                    if (otherLineSegment.Point2.X > Point2.X + Math.Pow(10, -decimalTolerance) ||
                        (Math.Abs(otherLineSegment.Point2.X - Point2.X) <= Math.Pow(10, -decimalTolerance) &&
                         otherLineSegment.Point2.Y > Point2.Y))
                    {
                        Point2 = otherLineSegment.Point2.DeepCopy();
                    }
                }
            }

            return Point2;
        }

        /// <summary>
        /// Entries are removed from the list that is passed in, so callers hand over a copy. Kept
        /// segments have Point1 on this segment's line and a vector parallel to its direction, and
        /// this segment itself stays if present.
        /// </summary>
        private IEnumerable<LineSegment2D> GetLineSegmentsOnSameLine(
            IList<LineSegment2D> otherLineSegments,
            int decimalTolerance = 6)
        {
            // removes all other line segments that is not on the same line and with same parallel
            var line2D = GetLine();
            for (var i = 0; i < otherLineSegments.Count(); i++)
            {
                var otherLineSegment = otherLineSegments[i];
                if (!line2D.IsOn(otherLineSegment.Point1).Tolerance(decimalTolerance) ||
                    !line2D.Direction.IsParallel(otherLineSegment.GetVector(), decimalTolerance))
                {
                    otherLineSegments.RemoveAt(i);
                    // Stepping back keeps the index on the element that moved into the removed
                    // slot.
                    i--;
                }
            }


            return otherLineSegments;
        }

        /// <summary>
        /// Repeatedly takes the first remaining segment, gathers everything on its line at 3
        /// decimals and sorts the group by Point1. Each group is stored under a running index and
        /// its members are removed from the input.
        /// </summary>
        private static Dictionary<int, List<LineSegment2D>> GetLineSegmentsByLineOrderedByPoint1(
            IList<LineSegment2D> segments)
        {
            var dictionaryLineSegments = new Dictionary<int, List<LineSegment2D>>();
            var index = 0;
            while (0 < segments.Count)
            {
                var parallelLineSegments = segments[0].GetLineSegmentsOnSameLine(
                        segments.Select(x => x).ToList(), 3)
                    .OrderBy(x => x.Point1.X).ThenBy(x => x.Point1.Y)
                    .ToList();

                dictionaryLineSegments.Add(index, parallelLineSegments);
                index++;

                foreach (var parallelLineSegment in parallelLineSegments)
                {
                    // List.Remove uses the tolerant Equals, so near-duplicates are removed once
                    // per matching group entry.
                    segments.Remove(parallelLineSegment);
                }
            }

            return dictionaryLineSegments;
        }

        /// <summary>
        /// Boxes that touch only where one box's maximum corner meets the other's minimum corner
        /// share a single point and give false. Otherwise the general box intersection test
        /// decides.
        /// </summary>
        public bool IsMoreThanSinglePointIntersecting(BoundingBox2D boundingBox2D, int decimalTolerance)
        {
            var boundingBox = GetBoundingBox2D();

            if (boundingBox2D.MaximumPoint.Equals(boundingBox.MinimumPoint, decimalTolerance))
            {
                return false;
            }

            if (boundingBox2D.MinimumPoint.Equals(boundingBox.MaximumPoint, decimalTolerance))
            {
                return false;
            }

            return boundingBox2D.IsIntersecting(boundingBox, decimalTolerance);
        }

        /// <summary>
        /// Segments on different lines give false before the box test; on one line, the box test
        /// decides whether they share more than a point.
        /// </summary>
        public bool IsMoreThanSinglePointIntersecting(LineSegment2D lineSegment, int decimalTolerance)
        {
            if (!GetLine().Equals(lineSegment.GetLine()))
            {
                return false;
            }

            return IsMoreThanSinglePointIntersecting(lineSegment.GetBoundingBox2D(), decimalTolerance);
        }

        /// <summary>
        /// Both points move by the same vector, the line's counter-clockwise perpendicular scaled
        /// by offset. A negative offset moves to the other side.
        /// </summary>
        public LineSegment2D Offset(double offset)
        {
            var offsetVector = GetLine().GetDirectionPerpendicularCounterClockwise().Scale(offset);

            Point1.Add(offsetVector);
            Point2.Add(offsetVector);

            return this;
        }

        /// <summary>
        /// Both endpoint coordinates are scaled by the value, which scales the segment about the
        /// origin.
        /// </summary>
        public LineSegment2D Scale(double scaleValue)
        {
            Point1.Scale(scaleValue);
            Point2.Scale(scaleValue);

            return this;
        }

        /// <summary>
        /// Projects onto the infinite line and uses the projection when it lies on the segment,
        /// otherwise the nearer endpoint. For (0,0)-(4,0): (2,3) gives 3, while (6,3) projects to
        /// (6,0) off the segment and gives min(√45, √13) ≈ 3.61.
        /// </summary>
        public double DistanceToPoint(Point2D point)
        {
            var nearestPoint = GetLine().NearestPointOnLine(point);

            if (this.IsOn(nearestPoint).ToleranceDefault())
            {
                return point.DistanceToPoint(nearestPoint);
            }

            return Math.Min(point.DistanceToPoint(Point1), point.DistanceToPoint(Point2));
        }

        public LineSegment2D DeepCopy()
        {
            return NewLineSegment()
                .Point1(Point1.DeepCopy())
                .Point2(Point2.DeepCopy());
        }

        /// <summary>
        /// The fields are copied directly, without the DeepCopy that DeepCopy applies to each
        /// point.
        /// </summary>
        public LineSegment2D ShallowCopy()
        {
            return (LineSegment2D) MemberwiseClone();
        }

        public static IPoint1Builder NewLineSegment()
        {
            return new LineSegmentBuilder();
        }

        /// <summary>
        /// The copy of Point1 is taken first so it is not lost when Point1 is overwritten.
        /// </summary>
        private void SwitchPointOrder()
        {
            var tempPoint = Point1.DeepCopy();
            Point1 = Point2;
            Point2 = tempPoint;
        }

        /// <summary>
        /// X is compared with a fixed 1e-6 tolerance and Y with none. (3,5) and (3.0000005,1)
        /// differ in X by 5e-7, so the lower Y decides and they swap. (3,0) and (2.9999995,1) stay
        /// as given.
        /// </summary>
        private void FixPointOrder()
        {
            if (Point2.X < Point1.X - Math.Pow(10, -6))
            {
                SwitchPointOrder();
            }
            else if (Math.Abs(Point1.X - Point2.X) < Math.Pow(10, -6))
            {
                if (Point2.Y < Point1.Y)
                {
                    SwitchPointOrder();
                }
            }
        }
    }
}
