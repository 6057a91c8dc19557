/*
 * Models a planar region as one outer contour with zero or more hole contours, and answers point,
 * segment, area and edge queries over it. Most queries ask the outer contour first and then each
 * hole, and join the answers with OR, sums or set unions. Point-inside tests first reject by
 * bounding box, then require the point to be inside the outer contour and not strictly inside any
 * hole. Transform methods change the contours in place and return the same instance, so
 * ShallowCopy shares that state and DeepCopy does not. Several lookups share one edge numbering:
 * only edges whose EdgeConnectionType is not Guid.Empty are counted, the outer contour's first and
 * then each hole's in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Common.Geometry.EqualityComparer;
using Common.Geometry.LineRayCalculations;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts.LineRay;

namespace Domain.Models.Dimension.GeometryParts
{
    /// <summary>
    /// Mutable region; every transform below alters the contours it holds rather than building new
    /// ones.
    /// </summary>
    public class Geometry : IGeometry
    {
        public Geometry()
        {
        }

        /// <summary>
        /// Holes is materialised with ToList so each contour is built once. A lazy Select would
        /// create fresh Contour objects on every enumeration, and in-place changes such as Rotate
        /// would be lost.
        /// </summary>
        public Geometry(GeometryDto dto)
        {
            this.OuterGeometry = new Contour(dto.OuterGeometry);
            this.Holes = dto.Holes.Select(contourDto => new Contour(contourDto)).ToList();
        }

        /// <summary>
        /// The defaults (an empty contour and an empty hole sequence) let a parameterless instance
        /// answer queries without null checks.
        /// </summary>
        public IContour OuterGeometry { get; set; } = new Contour();

        public IEnumerable<IContour> Holes { get; set; } = Enumerable.Empty<IContour>();

        public bool IsPointOnEdge(Point2D point)
        {
            // Checks the outer contour first and stops at the first contour that reports the
            // point.
            return OuterGeometry.IsPointOnEdge(point) || Holes.Any(contour => contour.IsPointOnEdge(point));
        }

        public bool IsPointOnEdge(Point2D point, double tolerance)
        {
            return OuterGeometry.IsPointOnEdge(point, tolerance) || Holes.Any(contour => contour.IsPointOnEdge(point, tolerance));
        }

        public bool IsPointOnEdgeStartOrEndPoint(Point2D point)
        {
            // Scans every edge of every contour for a start or end point equal to the given point.
            return this.GetAllEdges().Any(x => x.IsPointOnEdgeStartOrEndPoint(point));
        }

        public bool IsPointOnEdgeWithEdgeConnection(Point2D point)
        {
            return OuterGeometry.IsPointOnEdgeWithEdgeConnection(point)
                || Holes.Any(contour => contour.IsPointOnEdgeWithEdgeConnection(point));
        }

        public bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point)
        {
            return OuterGeometry.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point)
                || Holes.Any(contour => contour.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point));
        }

        public bool IsPointOnNotJoinedPoint(Point2D point)
        {
            return this.GetAllEdges().Any(edge => edge.IsPointOnNotJoinedPoint(point));
        }

        public bool IsPointInside(Point2D point)
        {
            // The default of 4 decimals becomes a tolerance of 1e-4 in the next overload.
            return this.IsPointInside(point, 4);
        }

        public bool IsPointInside(Point2D point, int decimalTolerance)
        {
            // Converts a decimal count into an absolute tolerance, for example 3 gives 10^-3 =
            // 0.001.
            var tolerance = Math.Pow(10, -decimalTolerance);
            return this.IsPointInside(point, tolerance);
        }

        public bool IsPointInside(Point2D point, double tolerance)
        {
            // The bounding-box test is a cheap early reject that runs before the contour tests.
            if (!this.IsPointInsideBox(point, tolerance))
            {
                return false;
            }

            if (!OuterGeometry.IsPointInside(point, tolerance))
            {
                return false;
            }

            // Holes are tested with IsPointInsideNotOnEdge. A point on a hole's boundary therefore
            // still counts as inside the geometry, and only points strictly within a hole are
            // excluded.
            return !Holes.Any(hole => hole.IsPointInsideNotOnEdge(point, tolerance));
        }

        public bool IsLineSegmentInside(LineSegment2D lineSegment)
        {
            // Only the two endpoints are tested with the default 4-decimal tolerance. A segment
            // whose ends are both in material counts as inside even if it crosses a hole in
            // between.
            return IsPointInside(lineSegment.Point1) && IsPointInside(lineSegment.Point2);
        }

        public bool IsLineSegmentInside(LineSegment2D lineSegment, int decimalTolerance)
        {
            return IsPointInside(lineSegment.Point1, decimalTolerance) && IsPointInside(lineSegment.Point2, decimalTolerance);
        }

        public bool IsLineSegmentIntersecting(LineSegment2D lineSegment, int decimalTolerance)
        {
            // Stops at the first contour, outer or hole, that reports an intersection.
            return this.OuterGeometry.IsLineSegmentIntersecting(lineSegment, decimalTolerance)
                || this.Holes.Any(hole => hole.IsLineSegmentIntersecting(lineSegment, decimalTolerance));
        }

        public bool HasEdgeConnection()
        {
            if (this.OuterGeometry.HasEdgeConnection())
            {
                return true;
            }

            return this.Holes.Any(contour => contour.HasEdgeConnection());
        }

        public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D)
        {
            // Points found by several contours or edges collapse to one entry under
            // Point2DComparer. The result is a set, so no order along the segment is kept.
            var result = new HashSet<Point2D>(new Point2DComparer());

            var list = this.OuterGeometry.GetLineSegmentIntersections(lineSegment2D).ToList();

            foreach (var contour in this.Holes)
            {
                list.AddRange(contour.GetLineSegmentIntersections(lineSegment2D));
            }

            foreach (var point2D in list)
            {
                result.Add(point2D);
            }

            return result;
        }

        /// <summary>
        /// Differs from IsPointInside in two ways: a point on the outer boundary returns false, and
        /// the default-tolerance overloads of the box and contour tests are used.
        /// </summary>
        public bool PointIsInsideNotOnOuterGeometryEdge(Point2D point)
        {
            if (!this.IsPointInsideBox(point))
            {
                return false;
            }

            if (!OuterGeometry.IsPointInsideNotOnEdge(point))
            {
                return false;
            }

            return !this.Holes.Any(hole => hole.IsPointInsideNotOnEdge(point));
        }

        /// <summary>
        /// A point at an edge end counts as connected unless it is a not-joined point, and even
        /// then it counts when it lies on an edge that has an edge connection. Any other point is
        /// connected only when it is inside, with the default 1e-4 tolerance.
        /// </summary>
        public bool IsConnectedToFEMGeometry(Point2D point)
        {
            if (this.IsPointOnEdgeStartOrEndPoint(point))
            {
                return !this.IsPointOnNotJoinedPoint(point) || this.IsPointOnEdgeWithEdgeConnection(point);
            }

            return this.IsPointInside(point);
        }

        /// <summary>
        /// True exactly when the index is below the number of outer-contour edges with a non-empty
        /// connection type. For example, with 3 such edges, indices 0 to 2 give true, while 3 and
        /// every negative index give false.
        /// </summary>
        public bool IsEdgeConnectionLineIndexOuterEdge(int edgeConnectionLineIndex)
        {
            var allContourLineSegment = OuterGeometry
                .Edges
                .Where(x => x.EdgeConnectionType != Guid.Empty);
            var lineIndex = 0;
            foreach (var _ in allContourLineSegment)
            {
                if (edgeConnectionLineIndex == lineIndex)
                {
                    return true;
                }

                lineIndex++;
            }

            return false;
        }

        public int NumberOfGivenEdgeConnectionInGeometry(Guid selectedEdgeConnection)
        {
            // Total count of the given connection type over the outer contour and every hole.
            var totalCount = OuterGeometry.NumberOfGivenEdgeConnectionInContour(selectedEdgeConnection);

            foreach (var contour in Holes)
            {
                totalCount += contour.NumberOfGivenEdgeConnectionInContour(selectedEdgeConnection);
            }

            return totalCount;
        }

        public int NumberOfEdgeConnections()
        {
            // Sums the connection counts of the outer contour and each hole.
            return OuterGeometry.NumberOfEdgeConnections() + Holes.Sum(hole => hole.NumberOfEdgeConnections());
        }

        public double Area()
        {
            // Net area is the outer contour's area minus the sum of the hole areas.
            return OuterGeometry.Area() - Holes.Sum(holesContour => holesContour.Area());
        }

        public Point2D CenterOfGravity()
        {
            // The summed moment has its X and Y swapped, then is divided by the net area. Its X
            // component becomes the centroid's Y and the reverse; a zero area makes the division
            // give infinite or NaN coordinates.
            var point = this.GetStaticalMoment().SwapXY();

            point = point.Scale(1 / this.Area());

            return point;
        }

        public Point2D GetStaticalMoment()
        {
            // The outer contour's moment is taken with the flag false, and each hole's moment is
            // taken with the flag true and added onto it.
            var point = this.OuterGeometry.StaticalMoment(false);
            foreach (var hole in this.Holes)
            {
                point.Add(hole.StaticalMoment(true));
            }

            return point;
        }

        public Point2D GetRightBottomCorner()
        {
            // Combines the largest X with the smallest Y over all contours.
            return new Point2D(this.GetMaximumSizesXY().X, this.GetMinimumSizesXY().Y);
        }

        public Point2D GetLeftTopCorner()
        {
            // Combines the smallest X with the largest Y over all contours.
            return new Point2D(this.GetMinimumSizesXY().X, this.GetMaximumSizesXY().Y);
        }

        public Point2D GetMaximumSizesXY()
        {
            var max = this.OuterGeometry.GetMaximumSizesXY();

            if (!this.Holes.Any())
            {
                return max;
            }

            // Folds over the holes, merging the running maximum with each hole's maximum through
            // GetMaximumPoint2D. The check above skips the fold when there are no holes.
            return this.Holes.Aggregate(max, (current, hole) => hole.GetMaximumPoint2D(current, hole.GetMaximumSizesXY()));
        }

        public Point2D GetMinimumSizesXY()
        {
            var min = this.OuterGeometry.GetMinimumSizesXY();

            if (!this.Holes.Any())
            {
                return min;
            }

            // Same fold as the maximum, using GetMinimumPoint2D.
            return this.Holes.Aggregate(min, (current, hole) => hole.GetMinimumPoint2D(current, hole.GetMinimumSizesXY()));
        }

        public IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point)
        {
            return new EdgeLineRayOperations(point, null);
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            // Box spans the combined minimum and maximum corners of all contours.
            var boundingBox = new BoundingBox2D(this.GetMinimumSizesXY(), this.GetMaximumSizesXY());
            return boundingBox;
        }

        public IGeometry Rotate(double angle)
        {
            // Outer contour and holes get the same operation so they stay aligned; the same
            // instance is returned for chaining.
            this.OuterGeometry.Rotate(angle);

            foreach (var hole in this.Holes)
            {
                hole.Rotate(angle);
            }

            return this;
        }

        public IGeometry MirrorX()
        {
            // Mirrors every contour in place.
            this.OuterGeometry.MirrorX();
            foreach (var hole in this.Holes)
            {
                hole.MirrorX();
            }

            return this;
        }

        public IGeometry MirrorY()
        {
            this.OuterGeometry.MirrorY();

            foreach (var hole in this.Holes)
            {
                hole.MirrorY();
            }

            return this;
        }

        public IGeometry Add(Point2D offsetPoint)
        {
            // Shifts every contour in place by the offset.
            this.OuterGeometry.Add(offsetPoint);
            foreach (var hole in this.Holes)
            {
                hole.Add(offsetPoint);
            }

            return this;
        }

        public IGeometry Subtract(Point2D offset)
        {
            // Shifts every contour in place by the negated offset.
            this.OuterGeometry.Subtract(offset);
            foreach (var hole in this.Holes)
            {
                hole.Subtract(offset);
            }

            return this;
        }

        public IGeometry Scale(double scalingFactor)
        {
            // Scales every contour in place by the same factor.
            this.OuterGeometry.Scale(scalingFactor);
            foreach (var hole in Holes)
            {
                hole.Scale(scalingFactor);
            }

            return this;
        }

        public IGeometry ScaleToSize(Point2D size)
        {
            // Only the maximum corner is used, not the box width and height. For example, maximum
            // (10, 5) and target (20, 20) give factors 2 and 4, and the smaller, 2, is applied to
            // both axes so the shape keeps its proportions. A zero maximum coordinate makes that
            // factor infinite.
            var maxXY = this.GetMaximumSizesXY();

            var scaleX = size.X / maxXY.X;
            var scaleY = size.Y / maxXY.Y;

            this.Scale(Math.Min(scaleX, scaleY));

            return this;
        }

        public HashSet<double> GetUniqueXPoints()
        {
            // Union of the distinct X coordinates of every contour, with exact double equality.
            var hashSet = new HashSet<double>(this.OuterGeometry.GetUniqueXPoints());

            foreach (var contour in this.Holes)
            {
                hashSet.UnionWith(contour.GetUniqueXPoints());
            }

            return hashSet;
        }

        public HashSet<double> GetUniqueYPoints()
        {
            // Union of the distinct Y coordinates of every contour, with exact double equality.
            var hashSet = new HashSet<double>(this.OuterGeometry.GetUniqueYPoints());

            foreach (var contour in this.Holes)
            {
                hashSet.UnionWith(contour.GetUniqueYPoints());
            }

            return hashSet;
        }

        public IEnumerable<LineSegment2D> GetLineSegmentInsideGeometry(LineSegment2D lineSegment2DSegment)
        {
            // Starts from the pieces of the segment that the outer contour returns with the flag
            // true; the holes are then asked for theirs with the flag false.
            var listLineSegments = this
                .OuterGeometry.GetLineSegmentOnContour(lineSegment2DSegment, true)
                .ToList();
            List<LineSegment2D> holeLineSegments = new List<LineSegment2D>();
            foreach (var hole in this.Holes)
            {
                holeLineSegments.AddRange(hole.GetLineSegmentOnContour(lineSegment2DSegment, false));
            }

            // Each current piece has every hole piece removed from it. When a piece changes, it is
            // replaced by what remains, and those remains are appended at the end so they are
            // checked against all hole pieces in turn.
            for (int index = 0; index < listLineSegments.Count; index++)
            {
                foreach (var lineSegment2D in holeLineSegments)
                {
                    // Removal is done at 6 decimals.
                    var intersectingSegmentWithHoles = listLineSegments[index]
                        .RemovePartOfLineSegment(lineSegment2D, 6)
                        .ToList();
                    if (intersectingSegmentWithHoles.Any())
                    {
                        // If the only remaining piece equals the original, this hole piece did not
                        // touch it, so the next hole piece is tried on the same piece.
                        if (intersectingSegmentWithHoles.Count == 1 && listLineSegments[index].Equals(intersectingSegmentWithHoles[0]))
                        {
                            continue;
                        }

                        // After RemoveAt, the next piece shifts into this slot. Decrementing the
                        // index together with the loop's increment makes that piece the next one
                        // examined.
                        listLineSegments.RemoveAt(index);
                        listLineSegments.AddRange(intersectingSegmentWithHoles);
                        index--;
                        break;
                    }
                    else
                    {
                        // The hole covers the whole piece, so nothing of it remains.
                        listLineSegments.RemoveAt(index);
                        index--;
                        break;
                    }
                }
            }

            // Equal pieces produced along different paths are merged by LineSegment2DComparer.
            var hashSet = new HashSet<LineSegment2D>(new LineSegment2DComparer());
            foreach (var lineSegment in listLineSegments)
            {
                hashSet.Add(lineSegment);
            }

            return hashSet;
        }

        /// <summary>
        /// Uses the shared numbering of connected edges, outer contour first and then each hole.
        /// For example, with 2 such outer edges and 3 on the first hole, index 3 returns that
        /// hole's second connected edge. An index out of range returns null.
        /// </summary>
        public IEdge GetEdge(int edgeConnectionLineIndex)
        {
            var allContourLineSegment = this.OuterGeometry
                .Edges
                .Where(x => x.EdgeConnectionType != Guid.Empty);
            var lineIndex = 0;
            foreach (var edge in allContourLineSegment)
            {
                if (edgeConnectionLineIndex == lineIndex)
                {
                    return edge;
                }

                lineIndex++;
            }

            foreach (var contour in this.Holes)
            {
                allContourLineSegment = contour
                    .Edges
                    .Where(x => x.EdgeConnectionType != Guid.Empty)
                    .ToList();
                foreach (var edge in allContourLineSegment)
                {
                    if (edgeConnectionLineIndex == lineIndex)
                    {
                        return edge;
                    }

                    lineIndex++;
                }
            }

            return null;
        }

        public IEdge GetEdge(Guid FEMGuid)
        {
            // Searches the contours in GetAllContours order and returns the first edge found for
            // the GUID.
            foreach (var contour in this.GetAllContours())
            {
                var edge = contour.GetEdge(FEMGuid);
                if (edge != null)
                {
                    return edge;
                }
            }

            return null;
        }

        /// <summary>
        /// Same numbering as GetEdge(int), but returns the contour that owns the indexed edge, or
        /// null.
        /// </summary>
        public IContour GetContour(int edgeConnectionLineIndex)
        {
            var lineIndex = 0;
            foreach (var contour in this.GetAllContours())
            {
                var allContourLineSegment = contour
                    .Edges
                    .Where(x => x.EdgeConnectionType != Guid.Empty)
                    .ToList();
                foreach (var edges in allContourLineSegment)
                {
                    if (edgeConnectionLineIndex == lineIndex)
                    {
                        return contour;
                    }

                    lineIndex++;
                }
            }

            return null;
        }

        public IEnumerable<IContour> GetAllContours()
        {
            // A new list on each call, with the outer contour always first.
            var list = new List<IContour>();
            list.Add(this.OuterGeometry);
            list.AddRange(this.Holes);
            return list;
        }

        public IContour GetEdgeContour(Guid FEMGuid)
        {
            // Returns the first contour, in GetAllContours order, that holds an edge with the
            // GUID.
            foreach (var contour in this.GetAllContours())
            {
                if (contour.GetEdge(FEMGuid) != null)
                {
                    return contour;
                }
            }

            return null;
        }

        /// <summary>
        /// Inverse of GetEdge(int). Edges are matched by reference because == on an interface type
        /// compares references. An edge with an empty connection type, or one not in this geometry,
        /// gives -1.
        /// </summary>
        public int GetLineIndex(IEdge givenEdge)
        {
            var lineIndex = 0;
            foreach (var contour in this.GetAllContours())
            {
                var allContourLineSegment = contour
                    .Edges
                    .Where(x => x.EdgeConnectionType != Guid.Empty);
                foreach (var edge in allContourLineSegment)
                {
                    if (givenEdge == edge)
                    {
                        return lineIndex;
                    }

                    lineIndex++;
                }
            }

            return -1;
        }

        public int GetLineIndex(LineSegment2D lineSegment2D)
        {
            IEdge lineSegment = null;
            foreach (var edge in this.GetAllEdges())
            {
                // An edge is chosen only if its parallel intersection with the segment has exactly
                // two points. The Point2D built from them must also be longer than 10^-5, so a
                // single touching point is not treated as overlap.
                var intersections = edge.GetParallelIntersections(lineSegment2D);
                if (intersections.Count == 2)
                {
                    var overlap = new Point2D(intersections.First(), intersections.Last());
                    var distance = overlap.GetLength();
                    if (Math.Pow(10, -5) < distance)
                    {
                        lineSegment = edge;
                        break;
                    }
                }
            }

            // When no edge overlaps, null is passed on and no edge matches it, giving -1. A
            // matched edge without a connection type also gives -1.
            return this.GetLineIndex(lineSegment);
        }

        /// <summary>
        /// Same numbering as GetContour(int), walking the outer contour's connected edges before
        /// each hole's.
        /// </summary>
        public IContour GetContourWithIndex(int lineIndex)
        {
            var index = 0;
            var allContourLineSegment = this.OuterGeometry
                .Edges
                .Where(x => x.EdgeConnectionType != Guid.Empty);
            foreach (var edge in allContourLineSegment)
            {
                if (index == lineIndex)
                {
                    return this.OuterGeometry;
                }

                index++;
            }

            foreach (var contour in this.Holes)
            {
                allContourLineSegment = contour
                    .Edges
                    .Where(x => x.EdgeConnectionType != Guid.Empty)
                    .ToList();
                foreach (var edge in allContourLineSegment)
                {
                    if (index == lineIndex)
                    {
                        return contour;
                    }

                    index++;
                }
            }

            return null;
        }

        public IContour GetContour(IEdge givenEdge)
        {
            // Only connected edges are considered, so an unconnected edge returns null even when
            // it belongs to a contour.
            if (this.OuterGeometry.Edges.Where(x => x.EdgeConnectionType != Guid.Empty).Any(edge => givenEdge == edge))
            {
                return this.OuterGeometry;
            }

            return this.Holes.FirstOrDefault(hole => hole.Edges.Where(x => x.EdgeConnectionType != Guid.Empty).Any(edge => givenEdge == edge));
        }

        public IEnumerable<IEdge> GetEdgesWhichPointIsOn(Point2D point)
        {
            List<IEdge> lineSegments = new List<IEdge>();
            foreach (var edge in this.GetAllEdges())
            {
                // Edges without a connection type use the plain on-edge test.
                if (edge.EdgeConnectionType == Guid.Empty)
                {
                    if (edge.IsPointOnEdge(point))
                    {
                        lineSegments.Add(edge);
                    }
                }

                // Every edge, connected or not, is also tested with
                // IsPointOnEdgeWithEdgeConnection.
                if (edge.IsPointOnEdgeWithEdgeConnection(point))
                {
                    lineSegments.Add(edge);
                }
            }

            return lineSegments;
        }

        public Common.Geometry.LineSegment2D GetIntersectingLineSegmentNotParallel(LineSegment2D lineSegment2D)
        {
            // Only the outer contour is intersected; holes play no part here.
            var listPoint2Ds = this
                .OuterGeometry.GetLineSegmentIntersections(lineSegment2D)
                .ToList();
            return this.CreateLineSegmentFromIntersection(listPoint2Ds, lineSegment2D);
        }

        public IEnumerable<Common.Geometry.LineSegment2D> GetOuterGeometryIntersectingLineSegments(
            LineSegment2D lineSegment2DSegment)
        {
            // A segment with both ends inside the geometry is returned unchanged as the single
            // piece.
            if (this.IsPointInside(lineSegment2DSegment.Point1) && this.IsPointInside(lineSegment2DSegment.Point2))
            {
                return new List<Common.Geometry.LineSegment2D> { lineSegment2DSegment };
            }

            // This covers the one- and two-intersection cases. A null here means the outer contour
            // gave 0, 1 or 3 or more points, with a single point counting only when neither end is
            // strictly inside.
            var intersecting = this.GetIntersectingLineSegmentNotParallel(lineSegment2DSegment);
            if (intersecting != null)
            {
                return new List<Common.Geometry.LineSegment2D> { intersecting };
            }

            var listPoint2Ds = this
                .OuterGeometry.GetLineSegmentIntersections(lineSegment2DSegment)
                .ToList();
            // With at most two points the segment may lie along an edge, so it is handed to the
            // parallel search. Three or more points go to the pairing logic below.
            if (2 >= listPoint2Ds.Count)
            {
                return this.GetParallelIntersectingLineSegments(lineSegment2DSegment); 
            }

            return this.MultipleLineSegments(lineSegment2DSegment, listPoint2Ds);
        }

        public IEnumerable<Common.Geometry.LineSegment2D> GetParallelIntersectingLineSegments(Common.Geometry.LineSegment2D lineSegment2DSegment)
        {
            List<Common.Geometry.LineSegment2D> returned = new List<Common.Geometry.LineSegment2D>();
            // Only outer edges that have a line segment and are parallel to the input are
            // examined.
            IEnumerable<IEdge> parallelLines = this
                .OuterGeometry.Edges
                .Where(x => x.GetLineSegment() != null && x.IsParallel(lineSegment2DSegment));
            foreach (var lineSegment2D in parallelLines)
            {
                // Keeps only parallel (overlap) intersections, with the default tolerance, from
                // the edge's own segment.
                var intersections = lineSegment2D
                    .GetLineSegment()
                    .GetIntersection(lineSegment2DSegment)
                    .OnlyParallelIntersections()
                    .ToleranceDefault()
                    .ToList();
                if (!intersections.Any()) continue;

                // Each overlap becomes a segment through the shared helper; edges for which it
                // returns null add nothing.
                Common.Geometry.LineSegment2D fromIntersectionLineSegment2D = this.CreateLineSegmentFromIntersection(intersections, lineSegment2DSegment);
                if (fromIntersectionLineSegment2D == null)
                {
                    continue;
                }

                returned.Add(fromIntersectionLineSegment2D);
            }

            return returned;
        }

        public Common.Geometry.LineSegment2D CreateLineSegmentFromIntersection(IReadOnlyCollection<Point2D> intersections, Common.Geometry.LineSegment2D lineSegment2D)
        {
            // Two points give the segment between them, in the order they were listed.
            if (intersections.Count == 2)
            {
                return Common.Geometry.LineSegment2D.NewLineSegment()
                    .Point1(intersections.First())
                    .Point2(intersections.Last());
            }

            if (intersections.Count != 1)
            {
                return null;
            }

            // With one point, the piece runs from it to whichever end of the input lies strictly
            // inside. Point1 is checked before Point2, and if neither end is strictly inside the
            // result is null.
            var intersectionPoint = intersections.First();
            if (this.PointIsInsideNotOnOuterGeometryEdge(lineSegment2D.Point1))
            {
                return Common.Geometry.LineSegment2D.NewLineSegment()
                    .Point1(intersectionPoint)
                    .Point2(lineSegment2D.Point1);
            }

            if (this.PointIsInsideNotOnOuterGeometryEdge(lineSegment2D.Point2))
            {
                return Common.Geometry.LineSegment2D.NewLineSegment()
                    .Point1(intersectionPoint)
                    .Point2(lineSegment2D.Point2);
            }

            return null;
        }

        public IGeometry DeepCopy()
        {
            // Each contour is copied through its own DeepCopy, so transforming the copy leaves
            // this instance unchanged.
            return new Geometry()
            {
                OuterGeometry = OuterGeometry.DeepCopy(),
                Holes = Holes.Select(hole => hole.DeepCopy()).ToList(),
            };
        }

        public IGeometry ShallowCopy()
        {
            // MemberwiseClone copies only the references: the clone shares the same contour
            // objects, so a transform on either instance moves both.
            return (Geometry)MemberwiseClone();
        }

        public Point2D GetCenter()
        {
            // Centre of the bounding box, which is not the area centroid that CenterOfGravity
            // returns.
            var boundingBox = this.GetBoundingBox2D();
            var center = boundingBox.GetCenter();
            return center;
        }

        public GeometryDto ConvertToDto()
        {
            // The casts throw InvalidCastException if a contour is some other IContour
            // implementation. Holes stays a lazy Select, so the conversion runs each time the
            // DTO's Holes is enumerated.
            return new GeometryDto
            {
                OuterGeometry = ((Contour)this.OuterGeometry).ConvertToDto(),
                Holes = this.Holes.Select(contour => ((Contour)contour).ConvertToDto()),
            };
        }

        public IEnumerable<IContour> GetOuterGeometryOpeningContours()
        {
            // Only the outer contour is handed to OuterGeometryOpeningContour; holes are not
            // considered.
            var outerGeometryOpening = new OuterGeometryOpeningContour(this.OuterGeometry);
            return outerGeometryOpening.GetOpeningOuterGeometryContours();
        }

        public IEnumerable<IEdge> GetAllEdges()
        {
            // Outer contour's edges first, then each hole's edges in order.
            var list = new List<IEdge>();
            list.AddRange(this.OuterGeometry.Edges);
            list.AddRange(this.Holes.SelectMany(x => x.Edges));
            return list;
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            // Builds initializer-like text that nests each contour's own ToString output.
            stringBuilder.AppendLine("new Geometry");
            stringBuilder.AppendLine("{");
            stringBuilder.Append("\t" + "OuterGeometry = ");
            var firstIteration = true;
            // The outer contour's first line follows "OuterGeometry = " on the same line; each
            // later line is indented by one tab.
            using (var reader = new StringReader(this.OuterGeometry.ToString()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (firstIteration)
                    {
                        stringBuilder.AppendLine(line);
                        firstIteration = false;
                    }
                    else
                    {
                        stringBuilder.AppendLine("\t" + line);
                    }
                }
            }

            // Two RemoveLastLine calls trim the end of the outer contour's text before a comma is
            // appended for the next property.
            stringBuilder.RemoveLastLine().RemoveLastLine().AppendLine(",");

            stringBuilder.AppendLine("\tHoles = new List<IContour>()");
            stringBuilder.AppendLine("\t{");
            firstIteration = true;
            foreach (var hole in this.Holes)
            {
                // From the second hole onward, the previous hole's text is trimmed the same way
                // and a comma is placed between entries.
                if (!firstIteration)
                {
                    stringBuilder.RemoveLastLine().RemoveLastLine();
                    stringBuilder.AppendLine(",");
                }

                using (var reader = new StringReader(hole.ToString()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Hole text is indented by two tabs to sit inside the list braces.
                        stringBuilder.AppendLine("\t\t" + line);
                    }
                }

                firstIteration = false;
            }

            stringBuilder.AppendLine("\t}");
            stringBuilder.AppendLine("}");

            return stringBuilder.ToString();
        }

        public ILineRayGeometry LineRayOperations()
        {
            // Builds the line-ray view from the edges of all contours, outer contour first.
            return this
                .GetAllEdges()
                .CommonGeometry2D();
        }

        private IEnumerable<Common.Geometry.LineSegment2D> MultipleLineSegments(Common.Geometry.LineSegment2D lineSegment2DSegment, IList<Point2D> intersections)
        {
            // Two or fewer points yield nothing here; those cases are handled by the caller's
            // other paths.
            if (2 >= intersections.Count)
            {
                return new List<Common.Geometry.LineSegment2D>();
            }

            List<Common.Geometry.LineSegment2D> list = new List<Common.Geometry.LineSegment2D>();
            // Intersections are paired by list position (0–1, 2–3, ...), and each pair is kept if
            // its midpoint is inside or on an edge. The order the outer contour returns the points
            // in therefore decides which pieces are tested.
            for (int i = 0; i < intersections.Count - 1; i += 2)
            {
                // Before the first pair, if the segment's start is not itself an intersection and
                // lies inside or on an edge, the piece from Point1 to the first intersection is
                // considered.
                if (i == 0 && !intersections
                    .First()
                    .Equals(lineSegment2DSegment.Point1))
                {
                    if (this.IsPointInside(lineSegment2DSegment.Point1)
                        || this.IsPointOnEdge(lineSegment2DSegment.Point1))
                    {
                        var линия = Common.Geometry.LineSegment2D.NewLineSegment()
                            .Point1(lineSegment2DSegment.Point1)
                            .Point2(intersections[i]);
                        var center = линия.GetCenter();
                        if (this.IsPointInside(center) || this.IsPointOnEdge(center))
                        {
                            list.Add(линия);
                            // Setting i to -1 makes the loop's i += 2 continue at 1, so pairing
                            // shifts to (1,2), (3,4), and so on. For example, with five points p0
                            // to p4 this gives Point1–p0, p1–p2 and p3–p4, and the i == 0 branch
                            // cannot run again.
                            i = -1;
                            continue;
                        }
                    }
                }

                Common.Geometry.LineSegment2D линия1 = Common.Geometry.LineSegment2D.NewLineSegment()
                    .Point1(intersections[i])
                    .Point2(intersections[i + 1]);
                // The midpoint is tested for the whole piece between the two points.
                Point2D center1 = линия1.GetCenter();
                if (this.IsPointInside(center1) || this.IsPointOnEdge(center1))
                {
                    list.Add(линия1);
                }
            }

            // A tail piece from the last intersection to Point2 is added when Point2 is not that
            // intersection, lies inside or on an edge, and the piece's midpoint passes the same
            // test.
            if (!intersections.Last().Equals(lineSegment2DSegment.Point2)
                && (this.IsPointInside(lineSegment2DSegment.Point2) || this.IsPointOnEdge(lineSegment2DSegment.Point2)))
            {
                var линия = Common.Geometry.LineSegment2D.NewLineSegment()
                    .Point1(intersections.Last())
                    .Point2(lineSegment2DSegment.Point2);
                Point2D center = линия.GetCenter();
                if (this.IsPointInside(center) || this.IsPointOnEdge(center))
                {
                    list.Add(линия);
                }
            }

            return list;
        }
    }
}
