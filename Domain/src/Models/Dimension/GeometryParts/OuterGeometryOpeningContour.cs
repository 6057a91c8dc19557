/*
 * Finds the recesses of a contour relative to its bounding box: stretches of outline that leave a
 * box side and come back to a box side, each closed into its own contour. The constructor reads
 * the box corners, the orientation and the maximum sizes. It then splits arcs at quarter angles
 * and rotates the edge list so it starts on a box side. CreateRecessesForOuterGeometry walks the
 * edges and passes each found stretch to one of two closing methods through the shared index and
 * point fields. Tiny or degenerate results are dropped before GetOpeningOuterGeometryContours
 * returns the list.
 */
using Common;
using Common.Enum;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.GeometryParts
{
    public class OuterGeometryOpeningContour
    {
        //init in constructor
        private readonly IContour outerGeometry;
        private readonly bool isClockWise;
        private readonly Point2D maxSize;
        private readonly IList<IContour> recessContours;
        private readonly IEnumerable<Point2D> cornerPoints;

        //tolerance
        private readonly double tolerance = Math.Pow(10, -4);

        //setter dependent on other function
        private int startIndexOnEdge;
        /// <summary>
        /// These indexes and points are set by CreateRecessesForOuterGeometry right before it calls
        /// an AddRecess method, which reads them.
        /// </summary>
        private int endIndexOnEdge;
        private Point2D startPointOnEdge;
        private Point2D endPointOnEdge;
        private readonly List<IEdge> outerGeometryEdgesSplitAtArcs;

        /// <summary>
        /// maxSize must be set before SplitContourArcs, because splitting and reordering both call
        /// IsPointOnEdge.
        /// </summary>
        public OuterGeometryOpeningContour(IContour outerGeometry)
        {
            this.outerGeometry = outerGeometry;
            cornerPoints = outerGeometry.GetBoundingBox2D().GetCornerPoints();
            isClockWise = outerGeometry.Clockwise();
            maxSize = outerGeometry.GetMaximumSizesXY();

            // split arcs to 90 degree pieces, the arc at point where it is on edge
            outerGeometryEdgesSplitAtArcs = SplitContourArcs().Edges.ToList();

            recessContours = new List<IContour>();
            CreateRecessesForOuterGeometry();

            // RemoveAt followed by stepping i back keeps the next contour from being skipped. A
            // straight edge lying along a box side becomes a recess made of that edge plus its
            // reverse line; its area is near zero, so it is removed here.
            for (var i = 0; i < recessContours.Count; i++)
            {
                var recessContour = recessContours[i];
                if ((recessContour.Edges.Count() < 2 && recessContour.Edges.First().EdgeType != EdgeType.Circle) ||
                    recessContour.Area() < Math.Pow(10, -6))
                {
                    recessContours.RemoveAt(i);
                    i--;
                }
            }
        }

        public IEnumerable<IContour> GetOpeningOuterGeometryContours()
        {
            return recessContours;
        }

        /// <summary>
        /// The outer loop finds an edge that starts on a box side. The inner loop, beginning at
        /// that same edge, finds the first edge that ends on a box side at a different point.
        /// Example: if edges 3 to 6 leave the bottom side and return to it, they form one recess
        /// and the search resumes at edge 7. If no end is found, the search moves on by one edge.
        /// </summary>
        private void CreateRecessesForOuterGeometry()
        {
            startIndexOnEdge = 0;
            while (startIndexOnEdge < outerGeometryEdgesSplitAtArcs.Count)
            {
                startPointOnEdge = outerGeometryEdgesSplitAtArcs[startIndexOnEdge].GetStartPoint2D();
                if (!IsPointOnEdge(startPointOnEdge))
                {
                    startIndexOnEdge++;
                    continue;
                }

                endIndexOnEdge = startIndexOnEdge;
                while (endIndexOnEdge < outerGeometryEdgesSplitAtArcs.Count)
                {
                    endPointOnEdge = outerGeometryEdgesSplitAtArcs[endIndexOnEdge].GetEndPoint2D();

                    if (!IsPointOnEdge(endPointOnEdge) || startPointOnEdge.Equals(endPointOnEdge))
                    {
                        endIndexOnEdge++;
                        continue;
                    }
                    
                    // found imaginary edge
                    if (Line2D
                        .NewLine()
                        .StartPoint(startPointOnEdge)
                        .EndPoint(endPointOnEdge)
                        .GetDirection().IsAnyZero())
                    {
                        AddRecessForStartEndSameLine();
                    }
                    else
                    {
                        AddRecessForStartEndNotSameLine();
                    }

                    //avoid edges already used
                    startIndexOnEdge = endIndexOnEdge;
                    break;
                }

                startIndexOnEdge++;
            }
        }

        private void AddRecessForStartEndSameLine()
        {
            //add edges from start to finish
            var recessEdges = new List<IEdge>();
            for (var i = startIndexOnEdge; i < endIndexOnEdge + 1; i++)
            {
                recessEdges.Add(outerGeometryEdgesSplitAtArcs[i]);
            }

            // A single arc edge is added once by the loop and then closed with a straight line.
            if (startIndexOnEdge == endIndexOnEdge && outerGeometryEdgesSplitAtArcs[startIndexOnEdge].EdgeType == EdgeType.Arc)
            {
                recessEdges.Add(new Edge
                {
                    EdgeType = EdgeType.Line,
                    Points = new List<Point2D>
                    {
                        outerGeometryEdgesSplitAtArcs[endIndexOnEdge].GetEndPoint2D(),
                        outerGeometryEdgesSplitAtArcs[startIndexOnEdge].GetStartPoint2D()
                    }
                });
                recessContours.Add(new Contour(recessEdges)); //close recess
                return;
            }

            // Closes the recess from the last edge's end back to the first edge's start; for
            // indexes 2 to 4, the contour holds edges 2, 3 and 4 plus this line.
            recessEdges.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    outerGeometryEdgesSplitAtArcs[endIndexOnEdge].GetEndPoint2D(),
                    outerGeometryEdgesSplitAtArcs[startIndexOnEdge].GetStartPoint2D()
                }
            });
            recessContours.Add(new Contour(recessEdges)); //close recess
        }

        private void AddRecessForStartEndNotSameLine()
        {
            //add edges from start to finish
            var recessEdges = new List<IEdge>();
            for (var i = startIndexOnEdge; i < endIndexOnEdge + 1; i++)
            {
                recessEdges.Add(outerGeometryEdgesSplitAtArcs[i]);
            }

            //find corner on opening
            var openingDirectionLine = Line2D
                .NewLine()
                .StartPoint(startPointOnEdge)
                .EndPoint(endPointOnEdge);
            // The recess is closed as end, then corner, then start; if no corner lies on the
            // required side, this stretch yields no recess.
            var cornerPoint = GetCornerPoint(openingDirectionLine);
            if (cornerPoint == null)
            {
                return;
            }

            recessEdges.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    endPointOnEdge,
                    cornerPoint
                }
            });
            recessEdges.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D>
                {
                    cornerPoint,
                    startPointOnEdge
                }
            });
            recessContours.Add(new Contour(recessEdges));
        }

        /// <summary>
        /// For a clockwise contour, returns the first corner strictly left of the start-to-end
        /// line; otherwise returns the first corner strictly right of it. Returns null if none
        /// qualifies, and when several qualify, the order of GetCornerPoints decides.
        /// </summary>
        private Point2D GetCornerPoint(Line2D line)
        {
            foreach (var point in cornerPoints)
            {
                if (isClockWise)
                {
                    if (line.LocationToLine(point) != LocationToLine.Left)
                    {
                        continue;
                    }
                    return point;
                }
                
                if (line.LocationToLine(point) == LocationToLine.Right)
                {
                    return point;
                }
            }

            return null;
        }

        /// <summary>
        /// Line edges are copied. A circle becomes arcs stepping by HalfPI from angle 0 with the
        /// same center and radius, and break then ends the edge loop, so no edge after a circle is
        /// added. Arcs whose end angle is below their start angle are copied without splitting, and
        /// arcs with both ends on box sides are added as the same instance.
        /// </summary>
        private IContour SplitContourArcs()
        {
            var contourArcsSplit = new List<IEdge>();
            foreach (var edge in outerGeometry.Edges)
            {
                if (edge.EdgeType == EdgeType.Line)
                {
                    contourArcsSplit.Add(edge.DeepCopy());
                    continue;
                }

                if (edge.EdgeType == EdgeType.Circle)
                {
                    for (double i = 0; i < 5.026548245743669; i += Constants.HalfPI)
                    {
                        contourArcsSplit.Add(new Edge
                        {
                            EdgeType = EdgeType.Arc,
                            Points = new List<Point2D> { edge.GetStartPoint2D() },
                            StartAngle = i,
                            EndAngle = i + Constants.HalfPI,
                            Radius = edge.Radius
                        });
                    }
                    break;
                }

                if (edge.EndAngle < edge.StartAngle)
                {
                    contourArcsSplit.Add(edge.DeepCopy());
                    continue;
                }

                if (IsPointOnEdge(edge.GetStartPoint2D()) && IsPointOnEdge(edge.GetEndPoint2D()))
                {
                    contourArcsSplit.Add(edge);
                    continue;
                }

                var unevenStart = edge.StartAngle;
                // round arc start to next 90 degree
                var splitAngle = Math.Ceiling(unevenStart / Constants.HalfPI) * Math.PI / 2;

                // start90 stays true when no split angle lies below EndAngle, for example with
                // start 0.3 and end 1.0; the whole arc is then added as one piece.
                var start90 = true;
                for (; splitAngle < edge.EndAngle; splitAngle += Constants.HalfPI)
                {
                    start90 = false;
                    var arcPiece = edge.DeepCopy();
                    // A start already on a split angle would give an empty piece, so it is skipped
                    // and unevenStart is kept. The next piece then runs from the start to the
                    // following quarter.
                    if (Math.Abs(unevenStart - splitAngle) < Math.Pow(10, -6))
                    {
                        continue;
                    }

                    arcPiece.StartAngle = unevenStart;
                    arcPiece.EndAngle = splitAngle;

                    // filter small edges that are created because of point precision errors.
                    // all the imaginary edges on the recess are removed in the constructor, because this would increase complexity
                    if (Math.Pow(10, -6) < arcPiece.GetLength())
                    {
                        contourArcsSplit.Add(arcPiece);
                    }
                    unevenStart = splitAngle;
                }

                // close uneven from beginning or end
                if (start90 || Math.Abs(edge.EndAngle - (splitAngle - Constants.HalfPI)) > Math.Pow(10, -6))
                {
                    IEdge arcPiece = edge.DeepCopy();
                    if (!start90)
                    {
                        arcPiece.StartAngle = splitAngle - Constants.HalfPI;
                    }

                    // filter small edges that are created because of point precision errors.
                    // all the imaginary edges on the recess are removed in the constructor, because this would increase complexity
                    if (Math.Pow(10, -6) < arcPiece.GetLength())
                    {
                        contourArcsSplit.Add(arcPiece);
                    }
                }
            }

            return new Contour
            {
                Edges = ReorderEdgesToStartOnEdge(contourArcsSplit)
            };
        }

        /// <summary>
        /// Rotates the list to begin at the first line whose first point, or the first arc whose
        /// start point, lies on a box side, so the recess search never starts inside a recess. For
        /// example, [e0, e1, e2, e3] with e2 first becomes [e2, e3, e0, e1]. The order is unchanged
        /// if no edge qualifies.
        /// </summary>
        private IEnumerable<IEdge> ReorderEdgesToStartOnEdge(IReadOnlyList<IEdge> edges)
        {
            for (var i = 0; i < edges.Count; i++)
            {
                var edge = edges[i];
                if (edge.EdgeType == EdgeType.Line &&
                    IsPointOnEdge(edge.Points[0]))
                {
                    return edges.Skip(i).Concat(edges.Take(i));
                }

                if (edge.EdgeType == EdgeType.Arc &&
                    IsPointOnEdge(edge.GetStartPoint2D()))
                {
                    return edges.Skip(i).Concat(edges.Take(i));
                }
            }

            return edges;
        }

        /// <summary>
        /// Compares only against x = 0, y = 0 and the maximum sizes, within 10^-4. With maxSize
        /// (100, 50), the point (100.00005, 20) counts as on a side and (50, 25) does not.
        /// </summary>
        private bool IsPointOnEdge(Point2D point)
        {
            if (Math.Abs(point.X) < tolerance)
            {
                return true;
            }

            if (Math.Abs(point.X - maxSize.X) < tolerance)
            {
                return true;
            }

            if (Math.Abs(point.Y) < tolerance)
            {
                return true;
            }

            if (Math.Abs(point.Y - maxSize.Y) < tolerance)
            {
                return true;
            }

            return false;
        }
    }
}
