/*
 * Sets the current load combination on the shared BuildingSelector and precomputes the values that
 * the getters later read. It stores the combination guid, sums the self-weight coefficient, and
 * converts the combination's 3D line loads to 2D loads normal and parallel to the axis using the
 * selector's quaternion. It then derives the edge-connection reactions and stores the results in
 * LoadInformationObject and ReactionInformationObject. Finally, bar-shell results for the FEM
 * marks are selected for the combinations calculated in FEM-Design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Selector;
using Domain.Services.Selector.Loads;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Print.Tables.EdgeConnections;
using PrefabPrint.Services.Loads.Builder.Line;
using PrefabPrint.Services.Loads.Join;
using PrefabPrint.Services.Reactions;
using PrefabPrint.Services.Shell;

namespace PrefabPrint.Services.Loads.Builder
{
    public class SetLoadBuilder : ISetLoadBuilder,
        IFluentInterface
    {
        private readonly BuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;

        public SetLoadBuilder(BuildingSelector buildingSelector,
            IUnitOfWork unitOfWork)
        {
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public IBuildingSelector LoadCombination(Guid loadCombinationGuid)
        {
            // Stored before anything else, because the getter calls below, such as
            // LoadCasesInLoadCombination and LineLoads, read the guid back from
            // LoadInformationObject.
            buildingSelector.LoadInformationObject.LoadCombinationGuid = loadCombinationGuid;
            // Reset so the sum starts fresh for this combination. Example: self-weight cases with
            // coefficients 1.0 and 0.35, plus a non-self-weight case at 1.5, give 1.35.
            buildingSelector.LoadInformationObject.GammaSelfWeight = 0.0;
            foreach (var loadCase in buildingSelector.Loads.Get.LoadCasesInLoadCombination())
            {
                var l = unitOfWork.LoadCaseRepository.Get(loadCase.LoadCase);
                if (l.SelfWeight)
                {
                    buildingSelector.LoadInformationObject.GammaSelfWeight += loadCase.Coefficient;
                }
            }

            ConvertLineLoadsTo2D();
            GetEdgeConnectionReactions();
            var fixedGuids = buildingSelector.SelectAllFEMGuids();
            // Passes the FEM marks, the selected FEM guids and the guids of every combination
            // calculated in FEM-Design, not only the current one.
            buildingSelector.ReactionInformationObject.BarShellResults = IoC.Get<GetBarShellResults>().Select(buildingSelector.Shells().GetFEMMarks(), fixedGuids, unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x=>x.Guid));

            return buildingSelector;
        }

        private void ConvertLineLoadsTo2D()
        {

            var get2DLineLoads = IoC.Get<Get2DLineLoads>();

            var lineLoads = buildingSelector.Loads.Get.LineLoads().ToList();
            var quaternion = buildingSelector.Get.Quaternion();

            // All three calls use the same 3D list and quaternion, and their results replace the
            // 2D loads and moments stored for the previous combination.
            buildingSelector.LoadInformationObject.LineLoads2DNormalToAxis = get2DLineLoads.GetJoinedLineLoadsNormalToAxis(lineLoads, quaternion).ToList();
            buildingSelector.LoadInformationObject.LineLoads2DParallelToAxis = get2DLineLoads.GetJoinedLineLoadsParallelToAxis(lineLoads, quaternion).ToList();
            buildingSelector.LoadInformationObject.LineMoments2DParallelToAxis = get2DLineLoads.GetJoinedLineMomentParallelToAxis(lineLoads, quaternion).ToList();
        }

        private void GetEdgeConnectionReactions()
        {

            var get2DLineLoads = IoC.Get<Get2DLineLoads>();

            // Must run first: besides returning the other-plane reactions, it stores the normal
            // and shear reactions that CombinedLoad reads at the end of this method.
            var reactionsOnPlanes = GetReactionOnPlane();

            var loadsOtherPlanes = GetLoadsOtherPlanes();
            foreach (var reaction in reactionsOnPlanes)
            {
                loadsOtherPlanes.Add(reaction);
            }

            // Other-plane loads and reactions are joined into one list before being converted to
            // 2D and merged.
            var joinLoads = IoC.Get<JoinLineLoads>()
                .Join(loadsOtherPlanes)
                .ToList();

            var loadMerge2D = IoC.Get<LoadMerge2D>();
            var quaternion = buildingSelector.Get.Quaternion();

            buildingSelector.LoadInformationObject.LineLoads2DNormalToAxisOtherPlanes = loadMerge2D.MergeLineLoads(get2DLineLoads.GetJoinedLineLoadsNormalToAxis(joinLoads, quaternion)).ToList();
            buildingSelector.LoadInformationObject.LineLoads2DParallelToAxisOtherPlanes = loadMerge2D.MergeLoadsParallelToLine(get2DLineLoads.GetJoinedLineLoadsParallelToAxis(joinLoads, quaternion)).ToList();

            var newParallel = new List<LoadParallelToLine2D>();
            foreach (var loadParallelToLine2D in buildingSelector.LoadInformationObject.LineLoads2DParallelToAxisOtherPlanes)
            {
                // Keeps only parallel loads whose segment meets the bounding box without anchorage
                // at more than one point, so a load touching it at a single point is dropped.
                if (loadParallelToLine2D.Location.GetLineSegment().IsMoreThanSinglePointIntersecting(buildingSelector.Get.BoundingBox2DExcludingAnchorage(), 3))
                {
                    newParallel.Add(loadParallelToLine2D);
                }
            }
            buildingSelector.LoadInformationObject.LineLoads2DParallelToAxisOtherPlanes = newParallel;

            var combinedLoad = new CombinedLoad(buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction, buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions, 2);
            // Sorted by start X, with ties broken by end Y, so for example two forces both
            // starting at X = 0 come out in order of their end Y.
            buildingSelector.ReactionInformationObject.NormalAndShearEdgeConnectionReaction = combinedLoad.GetCombinedForces().OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetEndPoint().Y).ToList();
            buildingSelector.ReactionInformationObject.ShearEdgeConnectionReactions = combinedLoad.GetShearForces().OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetEndPoint().Y).ToList();

        }

        private IList<ILineLoad3D> GetLoadsOtherPlanes()
        {
            // Keeps the on-plane results whose global Z is not parallel to the selector's forward
            // vector.
            var loads = buildingSelector.ReactionInformationObject.LoadsOnPlane.Where(x => !x.GetGlobalZ().IsParallel(buildingSelector.Get.Quaternion().GetForwardVector(), 6)).ToList();

            var loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            var result = new List<ILineLoad3D>();
            foreach (var dimensionResult3D in loads)
            {
                // Each result is split into its X, Y and Z force line loads for the current
                // combination.
                result.AddRange(dimensionResult3D.GetForceX(loadCombinationGuid));
                result.AddRange(dimensionResult3D.GetForceY(loadCombinationGuid));
                result.AddRange(dimensionResult3D.GetForceZ(loadCombinationGuid));
            }

            return result;
        }

        private IEnumerable<ILineLoad3D> GetReactionOnPlane()
        {
            // The converter works in the selector's orientation for the current combination. Its
            // normal and shear reactions are stored as a side effect, and only the other-plane
            // reactions are returned.
            var reaction2DConverter = new Reaction2DConverter(buildingSelector.ReactionInformationObject.LoadsOnPlane.ToList(), buildingSelector.Get.Quaternion(), buildingSelector.LoadInformationObject.LoadCombinationGuid);
            buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction = reaction2DConverter.GetNormalReactions();
            buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions = reaction2DConverter.GetShearReactions();
            return reaction2DConverter.GetOtherPlaneReactions();
        }

        private IEnumerable<Domain.Models.Dimension.BarShellResult.IBarShellResult> GetBarShellResults()
        {
            var marks = buildingSelector.Shells().GetFEMMarks();
            return unitOfWork.BarShellResultRepository.GetAllConnectedToShells(marks.Select(x=>x.Element.Guid));
        }
    }
}
