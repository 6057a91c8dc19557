/*
 * Turns axial forces in anchorage trusses joined to walls into line loads acting on those walls. A
 * load is made for each wall, each anchorage and each mapped calculated load combination. The
 * public method stores the combination-to-load-case map and fetches all anchorages once. It then
 * sets selectedWall for each wall in turn, and the private methods read that field, so they depend
 * on the field being set first and on calls not overlapping. For each combination, the first line
 * result's X force is spread over the distance between the wall intersection point and the
 * anchorage's point on the other plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;

namespace PrefabPrint.StruXML.Results
{
    public class AnchorageForceToLineLoadConverter
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Wall currently being processed; it is set before each wall's anchorages are handled and
        /// read by every private method.
        /// </summary>
        private IElementDefinition<ISlabMark> selectedWall;
        /// <summary>
        /// Maps a load combination guid to the load case guid the generated loads are filed under.
        /// </summary>
        private IReadOnlyDictionary<Guid, Guid> loadCasesLoadCombinationGuid;

        public AnchorageForceToLineLoadConverter(IElementJoinedMarkService elementJoinedMarkService, ILoadCombinationService loadCombinationService, IUnitOfWork unitOfWork)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.loadCombinationService = loadCombinationService;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ILineLoad3D> GetAllAnchorageForcesConnectedToWalls(
            IEnumerable<IElementDefinition<ISlabMark>> walls,
            IReadOnlyDictionary<Guid, Guid> inputLoadCasesLoadCombinationGuid)
        {
            loadCasesLoadCombinationGuid = inputLoadCasesLoadCombinationGuid;

            var lineLoad3D = new List<ILineLoad3D>();
            // Materialised once so the same anchorage list is reused for every wall instead of
            // being queried per wall.
            var allAnchorages = elementJoinedMarkService.GetRebarTrussElements().ToList();
            foreach (var wall in walls)
            {
                this.selectedWall = wall;
                lineLoad3D.AddRange(AllAnchoragesForcesAsLineLoads(allAnchorages));
            }

            return lineLoad3D;
        }

        private IEnumerable<ILineLoad3D> AllAnchoragesForcesAsLineLoads(IEnumerable<IAnchorage> anchorages)
        {
            var lineLoads = new List<ILineLoad3D>();
            foreach (var anchorage in anchorages)
            {
                // Only anchorages joined to the current wall's shell contribute, and the check
                // runs per wall, so an anchorage joined to several walls yields loads for each of
                // them.
                if (anchorage.IsConnectedToShell(this.selectedWall.Element.Guid))
                {
                    lineLoads.AddRange(AllAnchorageForcesAsLineLoads(anchorage));
                }
            }

            return lineLoads;
        }

        private IEnumerable<ILineLoad3D> AllAnchorageForcesAsLineLoads(IAnchorage anchorage)
        {
            var lineLoad3D = new List<ILineLoad3D>();
            // Bar results are loaded once per anchorage and then matched per combination.
            var associatedResults = unitOfWork.BarResultRepository.GetAllResultOnElement(anchorage.Truss.Element.Guid).ToList();
            foreach (var guid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                // Calculated combinations without a mapping are skipped, which also ensures the
                // later lookup of the load case guid finds its key.
                if (!loadCasesLoadCombinationGuid.ContainsKey(guid)) continue;
                
                var results = associatedResults.FirstOrDefault(x => x.LoadCombinationGuid == guid);
                // Only the first line result is used; a missing result, missing line results or
                // missing force all lead to a skip through null propagation.
                var normalForceResult = results?.LineResults?.FirstOrDefault();
                if (normalForceResult?.Force == null) continue;
                
                var normalForce = normalForceResult.Force.X;
                // Forces with magnitude below 0.1 give no load, e.g. -0.05 is skipped while -0.2
                // is kept.
                if (Math.Abs(normalForce) < 0.1) continue;
                
                lineLoad3D.Add(AnchorageForceToLineLoad(anchorage, normalForce, guid));

            }

            return lineLoad3D;
        }

        private ILineLoad3D AnchorageForceToLineLoad(IAnchorage anchorage, double normalForce, Guid loadCombinationGuid)
        {
            // Point where the anchorage meets the wall, in the wall's local 2D coordinates, lifted
            // to 3D below as the load's end point.
            var anchoragePosition2DOnWall = anchorage.FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(selectedWall);
            var placement = selectedWall.Element.Get3DLocation(anchoragePosition2DOnWall);
            // Whether the truss placement lies on the wall decides both the load direction and
            // which truss point counts as the end on the other plane: the placement itself, or
            // else the second point of the mark edge mapped to 3D.
            var anchorageIsPlacedOnWall = selectedWall.IsPointOnElement(anchorage.Truss.Element.Placement);
            var direction = anchorage.Direction(anchorageIsPlacedOnWall);
            var anchoragePointOnOtherPlane = anchorageIsPlacedOnWall
                ? anchorage.Truss.Element.Placement
                : anchorage.Truss.Element.Get3DLocation(anchorage.Truss.Mark.Edge.Points[1]);

            var lengthOnOtherPlane = LineSegment3D.NewLineSegment()
                .Point1(placement).Point2(anchoragePointOnOtherPlane)
                .GetLength();

            // The total force is spread evenly over the distance between the two points, e.g. a
            // force of 12 over a length of 0.4 gives 30 per unit length.
            var lineLoadPerMeter = normalForce / lengthOnOtherPlane;

            // Constant load running from the other-plane point to the wall point, assigned to the
            // wall and filed under the mapped load case.
            var lineLoad = new LineLoad3D
            {
                Guid = Guid.NewGuid(),
                AssignedToElementGuid = selectedWall.Element.Guid,
                Direction = direction,
                Start = anchoragePointOnOtherPlane,
                End = placement,
                LoadType = LoadType.Force,
                StartValue = lineLoadPerMeter,
                EndValue = lineLoadPerMeter,
                LoadCaseGuid = loadCasesLoadCombinationGuid[loadCombinationGuid]
            };
            return lineLoad;
        }
    }
}
