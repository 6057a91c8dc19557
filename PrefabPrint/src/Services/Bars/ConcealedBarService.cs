/*
 * Finds concealed-bar strips in slab marks. For each slab it merges the outline and hole edges
 * into line segments and pushes each segment's two ends along the segment's counter-clockwise
 * perpendicular, scaled by four times the slab thickness. Where these side lines meet another
 * candidate segment, four corners are joined into a contour. A contour that is not tiny and does
 * not match the whole slab's area becomes a ConcealedBar in a shared set, which drops bars whose
 * bounding boxes match. Every public method clears that set first and returns the same instance,
 * so the next call empties a set handed out earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars.ConcealedBar;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar;
using Domain.UnitOfWork;
using MoreLinq;

namespace PrefabPrint.Services.Bars;

public class ConcealedBarService(IUnitOfWork unitOfWork) : IConcealedBarService
{
    /// <summary>
    /// Overwritten for each slab in AddConcealedBars and read by the offset steps that follow.
    /// </summary>
    private double barHeight;
    /// <summary>
    /// Bars found from different segments that give the same bounding box are kept only once.
    /// </summary>
    private readonly HashSet<ConcealedBar> concealedBars = new(new ConcealedBarComparer());

    public HashSet<ConcealedBar> GetAllConcealedBars()
    {
        concealedBars.Clear();
        var allSlabs = unitOfWork.SlabRepository.GetAll();
        return GetConcealedBars(allSlabs);
    }

    public HashSet<ConcealedBar> GetConcealedBars(IEnumerable<ISlabMark> slabs)
    {
        concealedBars.Clear();

        foreach (var slab in slabs)
        {
            AddConcealedBars(slab);
        }

        // The field itself is returned, not a copy.
        return concealedBars;
    }

    public HashSet<ConcealedBar> GetConcealedBars(ISlabMark slabMark)
    {
        concealedBars.Clear();
        AddConcealedBars(slabMark);
        return concealedBars;
    }

    private void AddConcealedBars(ISlabMark slabMark)
    {
        // A thickness of 0.2 gives a barHeight of 0.8.
        barHeight = slabMark.Thickness * 4;

        var holes = slabMark.Geometry.Holes;
        var allEdges = new List<IEdge>();
        allEdges.AddRange(slabMark.Geometry.OuterGeometry.Edges);

        holes.ForEach(x => { allEdges.AddRange(x.Edges); });

        // The first edge only supplies the instance the merge is called on; all outline and hole
        // edges are merged, and First throws if the slab has none.
        var test = allEdges.First().GetLineSegment()
            .MergeConnectedLineSegments(allEdges.Select(x => new LineSegment2D(x.GetStartPoint2D(), x.GetEndPoint2D())))
            .ToList();

        foreach (var outerGeometryEdge in test)
        {
            // Candidates exclude segments perpendicular to this one, segments whose line passes
            // through this one's start, and segments sharing an endpoint with it.
            var unconnectedEdges =
                GetUnconnectedEdges(outerGeometryEdge, test);

            var currentLine = new LineSegment2D(outerGeometryEdge.Point1, outerGeometryEdge.Point2);

            // For a segment running along +X the counter-clockwise perpendicular points along +Y,
            // scaled by barHeight.
            var applyDir = outerGeometryEdge.GetDirection().GetPerpendicularCounterClockwise().Scale(barHeight);

            // Each side line starts at one end of the segment and runs along the offset; they form
            // the bar's two sides.
            var projection1 = new LineSegment2D(currentLine.Point1, currentLine.Point1.DeepCopy().Add(applyDir));
            var projection2 = new LineSegment2D(currentLine.Point2, currentLine.Point2.DeepCopy().Add(applyDir));

            foreach (var line in unconnectedEdges)
            {
                var lineSegment = new LineSegment2D(line.Point1, line.Point2);

                var direction = line.GetDirection().GetPerpendicularCounterClockwise().Scale(barHeight);

                // A candidate whose scaled offset equals this segment's is skipped.
                if (applyDir.Equals(direction))
                {
                    continue;
                }

                // A null point means that side line does not meet the candidate segment.
                var point1 = lineSegment.GetIntersection(projection1).ToleranceDefault();
                var point2 = lineSegment.GetIntersection(projection2).ToleranceDefault();

                if (point1 is null && point2 is null)
                {
                    continue;
                }

                Contour contour;

                // if point1 and point2 are not null -> create bare geo
                // if point1 if is not null -> so point2 must be in other line!
                // if point2 if is not null -> so point1 must be in other line!
                if (point1 != null && point2 != null)
                {
                    // Both sides reach the candidate, so the contour is the segment's two ends
                    // plus the two hit points.
                    contour = CreateContour(
                        currentLine.Point2,
                        point2,
                        point1,
                        currentLine.Point1
                    );
                }
                else if (point1 != null)
                {
                    // Only the first side reaches this edge; the fourth corner completes the
                    // parallelogram p1, p2, p3, so it holds for edges of any direction.
                    var p1 = currentLine.Point1;
                    var p2 = point1;

                    var p3 = line.Point1;
                    var p4 = new Point2D(p1.X + p3.X - p2.X, p1.Y + p3.Y - p2.Y);

                    contour = CreateContour(p1, p2, p3, p4);
                }
                else
                {
                    // Same as the branch above, using the second side and the candidate's Point2.
                    var p1 = currentLine.Point2;
                    var p2 = point2;

                    var p3 = line.Point2;
                    var p4 = new Point2D(p1.X + p3.X - p2.X, p1.Y + p3.Y - p2.Y);

                    contour = CreateContour(p1, p2, p3, p4);
                }

                // Just to have the direction below
                var concealedDirection = currentLine.GetDirection();

                var contours = new Geometry
                {
                    OuterGeometry = contour
                };

                // Contours of area 0.001 or less are dropped.
                if (contours.Area() > Math.Pow(10, -3))
                {
                    // A contour whose area matches the slab's at three decimals is not added.
                    if (!contours.Area().Round(3).Equals(slabMark.Geometry.Area().Round(3)))
                    {
                        var concealedBar = new ConcealedBar(slabMark, contours, concealedDirection);
                        concealedBars.Add(concealedBar);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Edges run p4 to p1, p1 to p2, p2 to p3 and p3 to p4, so the corners must be passed in order
    /// around the boundary.
    /// </summary>
    private Contour CreateContour(Point2D p1, Point2D p2, Point2D p3, Point2D p4)
    {
        var edge1 = new Edge
        {
            EdgeType = EdgeType.Line,
            Points = [p4, p1]
        };

        var edge2 = new Edge
        {
            EdgeType = EdgeType.Line,
            Points = [p1, p2]
        };

        var edge3 = new Edge
        {
            EdgeType = EdgeType.Line,
            Points = [p2, p3]
        };

        var edge4 = new Edge
        {
            EdgeType = EdgeType.Line,
            Points = [p3, p4]
        };

        List<Edge> edges =
        [
            edge1,
            edge2,
            edge3,
            edge4
        ];

        return new Contour
        {
            Edges = edges
        };
    }

    private List<LineSegment2D> GetUnconnectedEdges(
        LineSegment2D outerGeometryEdge,
        IEnumerable<LineSegment2D> outerGeometryEdges
    )
    {
        var list = new List<LineSegment2D>();

        foreach (var edge in outerGeometryEdges)
        {
            // One is a perpendicular to another
            if (edge.GetDirection().GetPerpendicularClockwise()
                .IsParallel(outerGeometryEdge.GetDirection(), 6))
            {
                continue;
            }

            // Dropping edges whose line passes within 1e-6 of this segment's start removes the
            // segment itself and any collinear segment.
            if (edge.GetLine().DistanceToPoint(outerGeometryEdge.Point1) <= Math.Pow(10, -6))
            {
                continue;
            }

            var hashPoints = new HashSet<Point2D>(new Point2DComparer())
            {
                edge.Point1,
                edge.Point2,
                outerGeometryEdge.Point1,
                outerGeometryEdge.Point2
            };

            // Fewer than four distinct points means a shared endpoint, so adjacent segments are
            // left out.
            if (hashPoints.Count() != 4)
            {
                continue;
            }

            list.Add(edge);
        }

        return list;
    }
}
