/*
 * Builds one DimensionResult3D per connected shell edge, either for the shell elements that
 * GetOnPlane finds on a plane or for a given list of elements. For each element the outer contour
 * is handled first and then each hole, and only edges whose EdgeConnectionType is not Guid.Empty
 * are kept. The lineIndex field is a running edge number that every result receives. It is reset
 * at the start of each element and grows by one per kept edge, across the outer contour and all
 * holes.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;

namespace PrefabPrint.Services.Reactions
{
    public class EdgeConnectionResultSelector
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Instance state written by both GetElementLoads and GetContourResults, so the numbering
        /// for one element depends on both running in sequence.
        /// </summary>
        private int lineIndex;

        public EdgeConnectionResultSelector(IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public IList<DimensionResult3D> GetLoadsOnPlane(Plane plane)
        {
            IEnumerable<IElementDefinition<ICoverMark>> covers =
                elementJoinedMarkService.GetFEMShellElements().GetOnPlane(plane, 7);

            return GetElementsLoads(covers);
        }

        public IList<DimensionResult3D> GetElementsLoads(IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            var loads = new List<DimensionResult3D>();

            foreach (IElementDefinition<ICoverMark> element in elements)
            {
                loads.AddRange(GetElementLoads(element));
            }

            return loads;
        }

        public IEnumerable<DimensionResult3D> GetElementLoads(IElementDefinition<ICoverMark> element)
        {
            // Restarts numbering per element: with three connected outer edges and a hole with
            // two, the results get indices 0, 1, 2, 3, 4.
            lineIndex = 0;
            var loads = new List<DimensionResult3D>(GetContourResults(element, element.Mark.Geometry.OuterGeometry, false));

            // Holes are numbered after the outer contour, so changing this order changes every
            // index that holes receive.
            foreach (IContour contour in element.Mark.Geometry.Holes)
            {
                loads.AddRange(GetContourResults(element, contour, true));
            }

            return loads;
        }

        private IEnumerable<DimensionResult3D> GetContourResults(IElementDefinition<ICoverMark> element,
            IContour contour, bool isHole)
        {
            var dimensionResults = new List<DimensionResult3D>();

            List<IEdge> edgesWithConnectors = contour.Edges.Where(x => x.EdgeConnectionType != System.Guid.Empty).ToList();

            // A contour with no connected edges returns early, before its winding is computed.
            if (!edgesWithConnectors.Any())
            {
                return dimensionResults;
            }

            bool isClockwise = contour.Clockwise();

            // Select is lazy, so each constructor reads lineIndex after the previous edge's
            // increment; materialising the query before the loop would give every edge of this
            // contour the same index.
            foreach (DimensionResult3D lineResult in edgesWithConnectors
                .Select(edge => new DimensionResult3D(unitOfWork, element, isClockwise, edge, lineIndex, isHole)))
            {
                lineIndex++;
                
                dimensionResults.Add(lineResult);
            }

            return dimensionResults;
        }
    }
}
