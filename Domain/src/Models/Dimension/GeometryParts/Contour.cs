/*
 * Holds a contour as a sequence of edges and answers geometric queries by asking each edge and
 * combining the answers with Any, set unions, counts or min/max. Transforms change this instance
 * and return it, so chained calls all act on one object; DeepCopy first to keep an unchanged
 * original. Point containment checks the bounding box first, then runs a line-ray test built from
 * the edges by LineRayOperations. Area, orientation and statical moment are handed to a new
 * ContourCalculator made for this contour on each call. Conversion to and from ContourDto goes
 * through the concrete Edge class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Common.Geometry.EqualityComparer;
using Common.Geometry.LineRayCalculations;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts.LineRay;
using ICloneable = Common.FileManagement.ICloneable<Domain.Models.Dimension.GeometryParts.IContour>;

namespace Domain.Models.Dimension.GeometryParts
{
    public class Contour : IContour
    {
        /// <summary>
        /// Leaves Edges at the empty default, so edge queries return false, zero or an empty result
        /// until Edges is set.
        /// </summary>
        public Contour()
        {
            
        }

        public Contour(IEnumerable<IEdge> edges)
        {
            // The sequence is stored as given; a lazy query passed here is re-run on each
            // enumeration until a transform replaces Edges with a list.
            Edges = edges;
        }

        public Contour(ContourDto dto)
        {
            // ToList builds each Edge from its DTO once instead of on every enumeration.
            Edges = dto.Edges.Select(edgeDto => new Edge(edgeDto)).ToList();
        }

        public IEnumerable<IEdge> Edges { get; set; } = Enumerable.Empty<IEdge>();

        public IContour Rotate(double angle)
        {
            // Angles under 1e-6 radians in magnitude count as zero and leave Edges untouched.
            if (Math.Abs(angle) < Math.Pow(10, -6))
            {
                return this;
            }

            // Replaces Edges with a new list of the values the edges' Rotate calls return; any
            // other holder of the old sequence keeps it.
            Edges = Edges.Select(edge => edge.Rotate(angle)).ToList();
            return this;
        }

        public IContour Add(Point2D offsetPoint)
        {
            // Add and Subtract follow the same replace-the-list pattern as Rotate, shifting every
            // edge by offsetPoint.
            Edges = Edges.Select(edge => edge.Add(offsetPoint)).ToList();
            return this;
        }

        public IContour Subtract(Point2D offsetPoint)
        {
            Edges = Edges.Select(edge => edge.Subtract(offsetPoint)).ToList();
            return this;
        }

        public HashSet<double> GetUniqueXPoints()
        {
            // The union drops exact duplicates, so two edges that both end at x = 5 add a single
            // 5.
            HashSet<double> uniqueXPoints = new HashSet<double>();
            foreach (IEdge edge in Edges)
            {
                uniqueXPoints.UnionWith(edge.GetUniqueXPoints());
            }

            return uniqueXPoints;
        }

        public HashSet<double> GetUniqueYPoints()
        {
            HashSet<double> uniqueYPoints = new HashSet<double>();
            foreach (IEdge edge in Edges)
            {
                uniqueYPoints.UnionWith(edge.GetUniqueYPoints());
            }

            return uniqueYPoints;
        }

        public IContour Scale(double scalingFactor)
        {
            // The values returned by edge.Scale are discarded and Edges is not replaced, so the
            // change rests on the edges themselves; a ShallowCopy that shares these edges sees it
            // too.
            foreach (IEdge edge in Edges)
            {
                edge.Scale(scalingFactor);
            }

            return this;
        }

        public IContour ScaleToSize(Point2D size)
        {
            // The target is compared with the maximum corner, not with the width and height. For a
            // target of (10, 20) and a maximum of (5, 5), the factors are 2 and 4, so everything
            // scales by 2 and keeps its proportions.
            Point2D contourSize = GetMaximumSizesXY();
            double scaleX = size.X / contourSize.X;
            double scaleY = size.Y / contourSize.Y;
            Scale(Math.Min(scaleX, scaleY));
            return this;
        }


        public bool IsPointOnEdge(Point2D point)
        {
            // Every IsPointOn... query returns true as soon as one edge reports the point; with no
            // edges they all return false.
            return Edges.Any(edge => edge.IsPointOnEdge(point));
        }

        public bool IsPointOnEdge(Point2D point, double tolerance)
        {
            return Edges.Any(edge => edge.IsPointOnEdge(point, tolerance));
        }

        public bool IsPointOnEdgeStartOrEndPoint(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnEdgeStartOrEndPoint(point));
        }

        public bool IsPointOnEdgeWithEdgeConnection(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnEdgeWithEdgeConnection(point));
        }

        public bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point));
        }

        public bool IsPointOnNotJoinedPoint(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnNotJoinedPoint(point));
        }

        public bool IsLineSegmentIntersecting(LineSegment2D lineSegment, int decimalTolerance)
        {
            return Edges.Any(edge => edge.IsLineSegmentIntersecting(lineSegment, decimalTolerance));
        }

        public bool HasEdgeConnection()
        {
            return Edges.Any(edge => edge.HasEdgeConnection());
        }

        /// <summary>
        /// Passing Guid.Empty counts the edges that have no connection, which is the complement of
        /// NumberOfEdgeConnections.
        /// </summary>
        public int NumberOfGivenEdgeConnectionInContour(Guid selectedEdgeConnection)
        {
            int counter = 0;
            foreach (IEdge edge in Edges)
            {
                if (selectedEdgeConnection == edge.EdgeConnectionType)
                {
                    counter++;
                }
            }

            return counter;
        }


        public IEnumerable<LineSegment2D> GetLineSegmentOnContour(LineSegment2D lineSegment2DSegment, bool includeParallelLineSegmentIntersections)
        {
            // Points on the segment are handled as lambda parameters along its infinite line, so
            // they can be sorted and turned back into points.
            Line2D line = lineSegment2DSegment.GetLine();
            
            // The comparer merges near-equal lambdas, so an endpoint that also lies on an edge
            // does not produce a zero-length piece.
            HashSet<double> lambdas = new HashSet<double>(new DoubleComparer(6));
            // An endpoint inside or on the contour bounds a piece; an endpoint outside is left
            // out, and the piece starts at the first crossing instead.
            if (IsPointInside(lineSegment2DSegment.Point1))
            {
                lambdas.Add(line.GetLambdaToNearestPoint(lineSegment2DSegment.Point1));
            }

            if (IsPointInside(lineSegment2DSegment.Point2))
            {
                lambdas.Add(line.GetLambdaToNearestPoint(lineSegment2DSegment.Point2));
            }

            // Only Line edges are intersected here; ToleranceDefault is applied, and null results,
            // meaning no crossing, are filtered out.
            IEnumerable<Point2D> intersections = Edges.Where(x => x.EdgeType == EdgeType.Line).Select(edge => edge.GetLineSegment().GetIntersection(lineSegment2DSegment).ToleranceDefault()).Where(lineSegmentIntersection => lineSegmentIntersection != null);
            foreach (Point2D intersection in intersections)
            {
                lambdas.Add(line.GetLambdaToNearestPoint(intersection));
            }


            if (includeParallelLineSegmentIntersections)
            {
                foreach (IEdge edge in Edges)
                {
                    IList<Point2D> parallelIntersections = edge.GetLineSegment().GetIntersection(lineSegment2DSegment).OnlyParallelIntersections().ToleranceDefault();
                    // Only an overlap that yields two points, a shared stretch with both ends,
                    // adds lambdas.
                    if (parallelIntersections.Count == 2)
                    {
                        foreach (Point2D parallelIntersection in parallelIntersections)
                        {
                            lambdas.Add(line.GetLambdaToNearestPoint(parallelIntersection));
                        }
                    }
                }
            }

            List<LineSegment2D> linesegments = new List<LineSegment2D>();

            // Sorted lambdas are paired with their neighbours: 0.2, 0.5 and 0.9 give the pieces
            // [0.2, 0.5] and [0.5, 0.9], and fewer than two lambdas give an empty list.
            List<double> orderedLambdas = lambdas.OrderBy(x => x).ToList();

            for (int i = 0; i < orderedLambdas.Count - 1; i++)
            {
                Point2D point1 = line.GetPointOnLine(orderedLambdas[i]);
                Point2D point2 = line.GetPointOnLine(orderedLambdas[i + 1]);
                linesegments.Add(LineSegment2D.NewLineSegment().Point1(point1).Point2(point2));
            }

            return linesegments;
        }


        public BoundingBox2D GetBoundingBox2D()
        {
            return new BoundingBox2D(GetMinimumSizesXY(), GetMaximumSizesXY());
        }


        public Point2D GetMaximumSizesXY()
        {
            // Starts at double.MinValue so any edge value replaces it; with no edges, that start
            // value is what gets returned.
            Point2D maxSize = new Point2D(double.MinValue, double.MinValue);
            foreach (IEdge edge in Edges)
            {
                maxSize.MaximumSize(edge.GetMaximumSizesXY());
            }

            return maxSize;
        }

        public Point2D GetMinimumSizesXY()
        {
            // Mirrors GetMaximumSizesXY, starting from double.MaxValue.
            Point2D minSize = new Point2D(double.MaxValue, double.MaxValue);
            foreach (IEdge edge in Edges)
            {
                minSize.MinimumSize(edge.GetMinimumSizesXY());
            }

            return minSize;
        }

        public IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point)
        {
            // The builder receives the current Edges sequence; a later transform that replaces
            // Edges does not reach a builder already made.
            return new EdgeLineRayOperations(point, Edges);
        }


        public IContour MirrorX()
        {
            // Like Scale, this mirrors the edges themselves without replacing the sequence.
            foreach (IEdge edge in Edges)
            {
                edge.MirrorX();
            }


            return this;
        }

        public IContour MirrorY()
        {
            foreach (IEdge edge in Edges)
            {
                edge.MirrorY();
            }


            return this;
        }


        public IContour DeepCopy()
        {
            // Every edge is copied, so transforms on the copy leave this contour as it is;
            // RayCasting depends on this before it rotates.
            return new Contour {Edges = Edges.Select(edge => edge.DeepCopy()).ToList()};
        }

        public IContour ShallowCopy()
        {
            // The clone shares the same Edges reference: Scale and Mirror changes show in both,
            // while Rotate, Add or Subtract on one only rebind that instance's Edges.
            return (IContour) MemberwiseClone();
        }

        public Point2D GetMaximumPoint2D(Point2D max1, Point2D max2)
        {
            // A null first argument returns the second one as is; otherwise MaximumSize is applied
            // to a DeepCopy of max1 rather than to max1 itself.
            return max1 == null ? max2 : max1.DeepCopy().MaximumSize(max2);
        }

        public Point2D GetMinimumPoint2D(Point2D min1, Point2D min2)
        {
            return min1 == null ? min2 : min1.DeepCopy().MinimumSize(min2);
        }

        /// <summary>
        ///     Is the given point inside the contour without checking if the point lays on one of the edges.  <br />
        ///     If the point is lays on an edge of the contour the method is able to return True or False depending on the
        ///     tolerance level.<br />
        ///     Tolerance is manual set to decimals=4
        /// </summary>
        /// <param name="point">the point that should be checked.</param>
        /// <returns>True if the point is inside, otherwise false.</returns>
        public bool IsPointInsideNotOnEdge(Point2D point)
        {
            return IsPointInsideNotOnEdge(point, 4);
        }


        public bool IsPointInsideNotOnEdge(Point2D point, int decimalTolerance)
        {
            // A decimalTolerance of d becomes 10^-d, so the default of 4 gives 0.0001.
            return IsPointInsideNotOnEdge(point, Math.Pow(10, -decimalTolerance));
        }

        public bool IsPointInsideNotOnEdge(Point2D point, double tolerance)
        {
            // The bounding-box check runs first and short-circuits the ray test for points outside
            // the box.
            return this.IsPointInsideBox(point, tolerance) && LineRayOperations().IsInsideNotOn(point).Tolerance(tolerance);
        }

        /// <summary>
        ///     Checks if the point is inside the contour or on the edge.<br />
        ///     First the method checks if the point is inside the boundingbox of the contour.  <br />
        ///     If not IF Then return false.<br />
        ///     Tolerance is manual set to decimals=4
        /// </summary>
        /// <param name="point">The point that is checked</param>
        /// <returns>True if the point lays on the edge.  <br />
        ///     True if the point is inside the contour.  <br />
        ///     False if the point is outside the contour.
        /// </returns>
        public bool IsPointInside(Point2D point)
        {
            return IsPointInside(point, 4);
        }


        public bool IsPointInside(Point2D point, int decimalTolerance)
        {
            return IsPointInside(point, Math.Pow(10, -decimalTolerance));
        }

        public bool IsPointInside(Point2D point, double tolerance)
        {
            // Differs from IsPointInsideNotOnEdge only in calling IsInside instead of
            // IsInsideNotOn.
            return this.IsPointInsideBox(point, tolerance) && LineRayOperations().IsInside(point).Tolerance(tolerance);
        }


        public int NumberOfEdgeConnections()
        {
            return (from edge in Edges where edge.EdgeConnectionType != Guid.Empty select edge).Count();
        }

        public Point2D StaticalMoment(bool hole)
        {
            // Each call makes a fresh calculator and reruns the full sampling.
            ContourCalculator calc = new ContourCalculator(this);
            return calc.StaticalMoment(hole);
        }

        /// <returns>The area of the enclosed figure</returns>
        public double Area()
        {
            // Only the first edge is checked: if it is a circle, its radius gives πr², so r = 2
            // gives about 12.566. Edges must not be empty, because First throws
            // InvalidOperationException on an empty sequence.
            if (Edges.First().EdgeType == EdgeType.Circle)
            {
                return Math.PI * Math.Pow(Edges.First().Radius, 2);
            }
            else
            {
                ContourCalculator calc = new ContourCalculator(this);
                // Passing hole = false makes the calculator return the absolute area, so the
                // direction of travel does not affect the sign.
                return calc.Area(false);
            }
        }

        public bool Clockwise()
        {
            ContourCalculator calc = new ContourCalculator(this);
            return calc.Clockwise();
        }

        public bool IsCircle()
        {
            // The edges are put in a list once, so Count and the index read the same edges.
            List<IEdge> edges = Edges.ToList();
            return edges.Count == 1 && edges[0].EdgeType == EdgeType.Circle;
        }

        public IEdge GetEdge(Guid FEMGuid)
        {
            // Returns null when no edge has the given FEMGuid; if several do, the first one wins.
            return Edges.FirstOrDefault(x => x.FEMGuid == FEMGuid);
        }


        public ContourDto ConvertToDto()
        {
            // Every edge is cast to the concrete Edge class, so any other IEdge implementation
            // throws InvalidCastException.
            return new ContourDto()
            {
                Edges = Edges.Select(edge => ((Edge)edge).ConvertToDto()).ToList()
            };
        }

        public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D)
        {
            // The comparer merges points found by more than one edge, such as a corner where two
            // edges meet; the set is returned as is, with no defined order.
            HashSet<Point2D> hashset = new HashSet<Point2D>(new Point2DComparer());

            foreach (IEdge edge in Edges)
            {
                foreach (Point2D point in edge.GetLineSegmentIntersections(lineSegment2D))
                {
                    hashset.Add(point);
                }
            }

            return hashset;
        }

        public Point2D GetCenter()
        {
            // This is the centre of the bounding box, not of the area; for an L-shaped contour the
            // two differ.
            return GetBoundingBox2D().GetCenter();
        }

        public override string ToString()
        {
            // Emits text laid out as a C# object initializer that lists each edge's own ToString
            // output.
            StringBuilder sb=new StringBuilder();
            sb.AppendLine("new Contour()");
            sb.AppendLine("{");
            sb.AppendLine("\tEdges = new List<IEdge>()");
            sb.AppendLine("\t{");
            bool firstTime = true;


            
            foreach (IEdge edge in Edges)
            {
                // Before each edge after the first, RemoveLastLine is called twice and a "," line
                // is appended.
                if (!firstTime)
                {
                    sb.RemoveLastLine().RemoveLastLine().AppendLine(",");
                }
                using (StringReader reader = new StringReader(edge.ToString()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Each line of the edge's text is indented by two tabs so it sits inside
                        // the Edges braces.
                        sb.AppendLine("\t\t" + line);
                    }
                }

                firstTime = false;
            }
            sb.AppendLine("\t}");
            sb.AppendLine("}");
            return sb.ToString();
        }

        #region private methods


        public ILineRayGeometry LineRayOperations()
        {
            // The point-containment methods build their ray queries from this; it is public even
            // though it sits in the private region.
            return Edges.CommonGeometry2D();
        }

        private bool RayCasting(Point2D point, bool pointIsInsideOnEdge, int decimalTolerance)
        {
            // A ray at the point's height that runs exactly through an edge's start or end point
            // would make the crossing count ambiguous, so that case goes to the rotation loop
            // below.
            if (!YValueEqualsPointInContour(Edges, point.Y, decimalTolerance))
            {
                return RayCastingContour(Edges, point, pointIsInsideOnEdge, decimalTolerance);
            }

            // Should not really happen. But if the angle is exactly the angle in the end, start or vertex point 
            IContour contour = DeepCopy();
            Point2D newPoint = point.DeepCopy();
            // Rotates the copy and the point together in steps of π/360 (half a degree), at most
            // 360 times and so at most π in total, until no endpoint shares the point's y value.
            for (double i = 0; i < 360; i++)
            {
                contour = contour.Rotate(Math.PI / 360);
                // The return value of Rotate is discarded here.
                newPoint.Rotate(Math.PI / 360);
                if (!YValueEqualsPointInContour(contour.Edges, newPoint.Y, decimalTolerance))
                {
                    return RayCastingContour(contour.Edges, newPoint, pointIsInsideOnEdge, decimalTolerance);
                }
            }

            // No step cleared every endpoint, so the caller's on-edge answer is returned.
            return pointIsInsideOnEdge;
        }

        private bool RayCasting(Point2D point, bool pointIsInsideOnEdge, double tolerance)
        {
            // Same as the integer-tolerance overload, but the tolerance is given directly as an
            // absolute distance.
            if (!YValueEqualsPointInContour(Edges, point.Y, tolerance))
            {
                return RayCastingContour(Edges, point, pointIsInsideOnEdge, tolerance);
            }

            // Should not really happen. But if the angle is exactly the angle in the end, start or vertex point 
            IContour contour = DeepCopy();
            Point2D newPoint = point.DeepCopy();
            for (double i = 0; i < 360; i++)
            {
                contour = contour.Rotate(Math.PI / 360);
                newPoint.Rotate(Math.PI / 360);
                if (!YValueEqualsPointInContour(contour.Edges, newPoint.Y, tolerance))
                {
                    return RayCastingContour(contour.Edges, newPoint, pointIsInsideOnEdge, tolerance);
                }
            }

            return pointIsInsideOnEdge;
        }

        private static bool RayCastingContour(IEnumerable<IEdge> edges, Point2D point, bool pointIsInsideOnEdge, double tolerance)
        {
            int counter = 0;
            foreach (IEdge edge in edges)
            {
                // A result of 2 means the point lies on this edge and ends the count with the
                // caller's on-edge answer; any other result is added as crossings.
                int result = edge.LineRayIsIntersectingEdge(point, tolerance);
                if (result ==2)
                {
                    return pointIsInsideOnEdge;
                }

                counter += result;
            }


            // An odd crossing count means inside: counts of 1, 0, 1 and 1 sum to 3, which gives
            // true, while 2 crossings give false.
            return counter % 2 != 0;
        }

        private static bool YValueEqualsPointInContour(IEnumerable<IEdge> edges, double yValue, double tolerance)
        {
            foreach (IEdge edge in edges)
            {
                // The first circle edge met returns false at once, so the endpoints of later edges
                // are never checked.
                if (edge.EdgeType == EdgeType.Circle)
                {
                    return false;
                }

                // The comparison is strictly less than, so a difference exactly equal to the
                // tolerance is not a match.
                if (Math.Abs(edge.GetStartPoint2D().Y - yValue) < tolerance)
                {
                    return true;
                }

                if (Math.Abs(edge.GetEndPoint2D().Y - yValue) < tolerance)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
