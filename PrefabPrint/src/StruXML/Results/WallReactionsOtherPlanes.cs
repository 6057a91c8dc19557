/*
 * For each wall, gathers edge connection results from walls whose global Z is not parallel to the
 * wall's normal, that lie on the wall's plane and that intersect the wall. Each such result line
 * is cut into pieces inside the wall outline, with the parts overlapping connected wall edges
 * removed. Its loads for every mapped calculated combination are then clipped onto each piece. The
 * public method sets the results and wall fields that the private methods read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Services.Reactions;

namespace PrefabPrint.StruXML.Results
{
    public class WallReactionsOtherPlanes
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        /// <summary>
        /// Wall being processed; it is set on each iteration and read by the private methods.
        /// </summary>
        private IElementDefinition<ISlabMark> wall;

        /// <summary>
        /// Edge connection loads of all walls, computed once and then searched again for each wall.
        /// </summary>
        private IList<DimensionResult3D> results;
        private Dictionary<Guid, Guid> loadCasesLoadCombination;

        public WallReactionsOtherPlanes(
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService,
            EdgeConnectionResultSelector edgeConnectionResultSelector)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        }

        public IEnumerable<ILineLoad3D> GetReactionFromOtherPlanesOnElements(IEnumerable<IElementDefinition<ISlabMark>> slabs, Dictionary<Guid, Guid> inputLoadCasesLoadCombination)
        {
            loadCasesLoadCombination = inputLoadCasesLoadCombination;
            var walls = slabs.Where(x => x.Mark.Type == ElementType.Wall).ToList();

            var lineLoad3D = new List<ILineLoad3D>();

            results = edgeConnectionResultSelector.GetElementsLoads(walls);

            foreach (var wall in walls)
            {
                this.wall = wall;
                lineLoad3D.AddRange(GetReactionsOnWallFromOtherPlanes());
            }

            return lineLoad3D;
        }

        private IEnumerable<ILineLoad3D> GetReactionsOnWallFromOtherPlanes()
        {
            var lineLoad3D = new List<ILineLoad3D>();
            var wallPlane = this.wall.GetPlane();

            foreach (var dimensionResult3D in results.Where(dimensionResult3D => !dimensionResult3D.GetGlobalZ().IsParallel(wallPlane.NormalVector3D, 6)).GetOnPlane(wallPlane).GetIntersectingBox3D(this.wall))
            {
                lineLoad3D.AddRange(DimensionResult(dimensionResult3D));
            }

            return lineLoad3D;
        }

        private IEnumerable<ILineLoad3D> DimensionResult(DimensionResult3D dimensionResult3D)
        {
            // Segments come from the result's geometry and loads from all mapped combinations;
            // every load is then clipped to every segment.
            var lineSegments = Get2DLineSegments(dimensionResult3D);
            var reactionsOnLine = GetLineLoadReactions(dimensionResult3D);
            var lineSegmentLoads = GetLoadsOnLineSegments(lineSegments, reactionsOnLine.ToList());
            return lineSegmentLoads;
        }

        private IEnumerable<ILineLoad3D> GetLineLoadReactions(DimensionResult3D dimensionResult3D)
        {
            var allLineLoads = new List<ILineLoad3D>();
            foreach (var guid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                if (!loadCasesLoadCombination.ContainsKey(guid)) continue;
                foreach (var loadResult in dimensionResult3D.GetAllForce(guid))
                {
                    // This mutates the returned load objects. Calculated combinations with no
                    // entry in the map are skipped above.
                    loadResult.LoadCaseGuid = loadCasesLoadCombination[guid];
                    // Loads are reassigned to the current wall so the clipped loads produced later
                    // act on it.
                    loadResult.AssignedToElementGuid = this.wall.Element.Guid;
                    allLineLoads.Add(loadResult);
                }
            }

            return allLineLoads;
        }

        private IEnumerable<LineSegment2D> Get2DLineSegments(ILineSegment3DExtension lineSegment3D)
        {
            // Edges of the wall outline that carry an edge connection type; line parts overlapping
            // these are cut away below.
            var internalEdgesToWallGeometry = this.wall.Mark.Geometry.GetAllEdges()
                .Where(x => x.EdgeConnectionType != Guid.Empty)
                .Select(x => x.GetLineSegment()).ToList();
            // The result line is moved into the wall's local 2D frame so it can be intersected
            // with the outline.
            var lineSegment2D = this.wall.TransformGlobalToLocal(lineSegment3D.Get3DLineSegment());
            var intersectedCoverParts = this.wall.Mark.Geometry.GetOuterGeometryIntersectingLineSegments(lineSegment2D).ToList();
            // Worklist loop: when removing an edge changes a part, the part is replaced by its
            // remaining pieces appended at the end and the index is stepped back, so those pieces
            // are checked again against all edges, while a part with nothing left is simply
            // dropped.
            for (var index = 0; index < intersectedCoverParts.Count; index++)
            {
                var part = intersectedCoverParts[index];
                foreach (var internalEdgeToWall in internalEdgesToWallGeometry)
                {
                    var removedPartOfIntersectedCoverParts = part.RemovePartOfLineSegment(internalEdgeToWall, 6).ToList();
                    // A part counts as changed when nothing remains of it or the first returned
                    // piece differs from it; an unchanged part is tried against the next edge.
                    if (removedPartOfIntersectedCoverParts.Any() == false || removedPartOfIntersectedCoverParts.First().Equals(part) == false)
                    {
                        intersectedCoverParts.RemoveAt(index);
                        index--;
                        intersectedCoverParts.AddRange(removedPartOfIntersectedCoverParts);
                        break;
                    }
                }
            }

            return intersectedCoverParts;
        }

        private IEnumerable<ILineLoad3D> GetLoadsOnLineSegments(IEnumerable<LineSegment2D> lineSegments, IList<ILineLoad3D> reactionsOnLine)
        {
            var lineLoad3D = new List<ILineLoad3D>();
            foreach (var lineSegment in lineSegments)
            {
                var transformLineSegment3D = this.wall.TransformLocalToGlobal(lineSegment);
                // Segments shorter than 1e-6 after returning to global coordinates produce no
                // loads.
                if (transformLineSegment3D.GetLength() < Math.Pow(10, -6)) continue;

                lineLoad3D.AddRange(GetLineLoadsOnSegment(transformLineSegment3D, reactionsOnLine));
            }

            return lineLoad3D;
        }

        private static IEnumerable<ILineLoad3D> GetLineLoadsOnSegment(LineSegment3D lineSegment3D, IEnumerable<ILineLoad3D> reactionsOnLine)
        {
            var lineLoad3D = new List<ILineLoad3D>();
            foreach (var reaction in reactionsOnLine)
            {
                // SelectPart works on a copy, not on the shared reaction that is reused for every
                // segment.
                var reactionCopy = reaction.DeepCopy();
                var lineLoad = reactionCopy.SelectPart(lineSegment3D);

                // Clipped parts failing AnyLoad(3) are dropped; kept ones get a fresh Guid so each
                // clipped load has its own identity.
                if (lineLoad.AnyLoad(3))
                {
                    lineLoad.Guid = Guid.NewGuid();
                    lineLoad3D.Add(lineLoad);
                }
            }

            return lineLoad3D;
        }
    }
}
