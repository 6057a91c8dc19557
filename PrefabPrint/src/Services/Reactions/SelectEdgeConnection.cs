/*
 * Adds to 2D shear and normal reactions the edge connections of the FEM shells they run along.
 * Each public GetReactions stores the building selector in a field, which the private helpers
 * read, and then runs Select. For every reaction, Select finds the shells whose 2D bounding box
 * holds either end point and shifts the reaction segment by each shell's placement. It then adds
 * the connected contour edges that the segment overlaps. The two overloads differ only in the
 * final filter.
 */
using System;
using Common.ExtensionMethods;
using Common.Geometry;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Rotation2D.Reactions;
using Domain.Services.Selector;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Reactions
{
    public partial class SelectEdgeConnection
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Set by each GetReactions call before any helper reads it, so the helpers always see the
        /// selector of the latest call.
        /// </summary>
        private IBuildingSelector buildingSelector;

        public SelectEdgeConnection(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public List<ReactionShearLoad2D> GetReactions(IList<ReactionShearLoad2D> reactions, IBuildingSelector inputBuildingSelector)
        {
            buildingSelector = inputBuildingSelector;
            return Select(reactions, true);
        }

        public List<ReactionNormalLoad2D> GetReactions(IList<ReactionNormalLoad2D> reactions, IBuildingSelector inputBuildingSelector)
        {
            buildingSelector = inputBuildingSelector;
            return Select(reactions, false);
        }

        private IEnumerable<Domain.Services.Element.IElementDefinition<ICoverMark>> GetIntersectingShells(Point2D startPoint, Point2D endPoint)
        {
            Quaternion quaternion = buildingSelector.Location.Get.Quaternion();
            // The filter is lazy, so the bounding boxes are tested only when the result is
            // enumerated.
            return buildingSelector.Shells().GetFEMMarks().Where(femShell =>
                        femShell.GetBoundingBox2D(quaternion).IsPointInside(startPoint) ||
                        femShell.GetBoundingBox2D(quaternion).IsPointInside(endPoint));
        }

        private List<ElementEdgeSelector> GetIntersectingEdgeConnectionLineSegments(Point2D startPoint2D, Point2D endPoint2D,
            IEnumerable<Domain.Services.Element.IElementDefinition<ICoverMark>> intersectingShells)
        {
            var reactions = new List<ElementEdgeSelector>();
            foreach (var intersectingShell in intersectingShells)
            {
                var guid = intersectingShell.Element.Guid;
                // The index starts at -1 for each shell and is passed by ref through the outer
                // contour and then each hole, so connected edges are numbered across all contours
                // of a shell. For example, three connected outer edges get 0 to 2, and the first
                // connected hole edge gets 3.
                var lineIndex = -1;
                var edgeList = new List<ElementEdgeSelector>();
                var shellPoint = intersectingShell.Element.GetPlacement2D();
                // Copies of the reaction's end points have the shell placement subtracted before
                // they are compared with the contour edges; no rotation is applied.
                var shiftedLineSegment2DSegment = LineSegment2D.NewLineSegment().Point1(startPoint2D.DeepCopy().Subtract(shellPoint)).Point2(endPoint2D.DeepCopy().Subtract(shellPoint));
                var geometry = intersectingShell.Mark.Geometry;
                edgeList.AddRange(GetIntersectingContourEdgeConnectionLineSegments(ref lineIndex, shiftedLineSegment2DSegment, geometry.OuterGeometry, guid));
                foreach (var contour in geometry.Holes)
                {
                    edgeList.AddRange(GetIntersectingContourEdgeConnectionLineSegments(ref lineIndex, shiftedLineSegment2DSegment, contour, guid));
                }
                reactions.AddRange(edgeList);
            }
            return reactions;
        }

        private IEnumerable<ElementEdgeSelector> GetIntersectingContourEdgeConnectionLineSegments(ref int lineIndex, LineSegment2D shiftedLineSegment2DSegment, Domain.Models.Dimension.GeometryParts.IContour contour, Guid elementGuid)
        {
            List<ElementEdgeSelector> elementEdgeSelectors = new List<ElementEdgeSelector>();
            // Edges with an empty connection type are skipped and take no index.
            var edgeConnections = contour.Edges.Where(x => x.EdgeConnectionType != Guid.Empty);
            foreach (var edge in edgeConnections)
            {
                var edgeLineSegment = edge.GetLineSegment();
                lineIndex = lineIndex + 1;
                // An edge is selected only when it has exactly two parallel intersections with the
                // shifted segment at the default tolerance.
                var testValidIntersection = edgeLineSegment.GetIntersection(shiftedLineSegment2DSegment).OnlyParallelIntersections().ToleranceDefault();
                if (testValidIntersection.Count == 2)
                {
                    elementEdgeSelectors.Add(new ElementEdgeSelector(unitOfWork, elementGuid, edge.EdgeConnectionType, lineIndex));
                }
            }
            return elementEdgeSelectors;
        }

        /// <summary>
        /// Each reaction gets the edge connections that its segment overlaps in the shells at its
        /// end points, each once. A shear reaction is kept whatever it joins; a normal reaction
        /// only where it joins more than one connection, as Reaction2DConverter keeps the normal
        /// reactions between elements. The order of the reactions is kept.
        /// </summary>
        private List<T> Select<T>(IList<T> reactions, bool isShear) where T : IReaction<T>
        {
            var selected = new List<T>();
            foreach (var reaction in reactions)
            {
                var startPoint = reaction.Location.GetStartPoint();
                var endPoint = reaction.Location.GetEndPoint();
                // AddReaction returns a T, so the value is reassigned at each step, and the
                // duplicate check sees the connections added so far.
                var withConnections = reaction;
                foreach (var edgeConnection in GetIntersectingEdgeConnectionLineSegments(startPoint, endPoint, GetIntersectingShells(startPoint, endPoint)))
                {
                    // Connections already on the reaction, compared with Equals, are not added
                    // again, which also covers one edge reached through two shells.
                    if (!withConnections.EdgeConnections.Any(x => x.Equals(edgeConnection)))
                    {
                        withConnections = withConnections.AddReaction(edgeConnection);
                    }
                }

                if (isShear || 1 < withConnections.EdgeConnections.Count)
                {
                    selected.Add(withConnections);
                }
            }

            return selected;
        }
    }
}
