/*
 * A fluent builder step that picks a load combination for a building selector and fills in its
 * load and reaction information. LoadCombination stores the guid and sums the self-weight
 * coefficients into GammaSelfWeight. It then builds normal edge connection reactions from the Y
 * forces of the results on the selector's plane and combines them with the shear reactions into
 * sorted lists. Last, it loads bar and shell results for the FEM guids of the selection. Every
 * step writes into objects owned by the BuildingSelector, which is returned for further chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Loads;
using Domain.UnitOfWork;
using PrefabPrint.Print.Tables.EdgeConnections;
using PrefabPrint.Services.Shell;
using Common.ExtensionMethods;
using Domain.Models.Dimension.Loads;
using Domain.Settings;
using Common.ExtensionMethods.Geometry;
using PrefabPrint.Converters.FEMDesignResults;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Services.Reactions;

namespace PrefabPrint.Services.Loads.Builder.Storey
{
    public class SetStoreyLoadBuilder : ISetLoadBuilder, IFluentInterface
    {
        private readonly BuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;

        public SetStoreyLoadBuilder(BuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public IBuildingSelector LoadCombination(Guid loadCombinationGuid)
        {
            // Stored first, because the loop below asks the selector for the load cases of its
            // current combination.
            buildingSelector.LoadInformationObject.LoadCombinationGuid = loadCombinationGuid;
            // Reset so that a second call does not add onto an earlier sum. For example,
            // self-weight cases with coefficients 1.0 and 0.35 give 1.35.
            buildingSelector.LoadInformationObject.GammaSelfWeight = 0;

            foreach (ILoadCombinationLoadCase loadCombinationLoadCase in buildingSelector.Loads.Get.LoadCasesInLoadCombination())
            {
                if (unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                {
                    buildingSelector.LoadInformationObject.GammaSelfWeight += loadCombinationLoadCase.Coefficient;
                }
            }

            // This step runs before the FEM results are loaded, and it does nothing when the
            // selector has no plane.
            GetEdgeConnectionReactions();
            IEnumerable<Guid> guids = buildingSelector.SelectAllFEMGuids();
            // Results are requested for all load combinations calculated in FEM-Design, not only
            // the selected one.
            buildingSelector.ReactionInformationObject.BarShellResults = IoC.Get<GetBarShellResults>()
                .Select(buildingSelector.Shells().GetFEMMarks(), guids,
                    unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x => x.Guid));

            return buildingSelector;
        }

        private void GetEdgeConnectionReactions()
        {
            // Without a plane, the reaction lists keep their previous values.
            if (buildingSelector.Get.Plane() == null)
            {
                return;
            }
            GetReactionOnPlane();
            // Pairs the newly built normal reactions with the shear reactions already held in the
            // reaction information, passing 2 as the last argument.
            CombinedLoad combinedLoad = new CombinedLoad(buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction, buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions, 2);

            // Both result lists are ordered by start X and then by end Y.
            buildingSelector.ReactionInformationObject.NormalAndShearEdgeConnectionReaction = combinedLoad.GetCombinedForces().OrderBy(x => x.GetStartPoint().X)
                .ThenBy(x => x.GetEndPoint().Y).ToList();

            buildingSelector.ReactionInformationObject.ShearEdgeConnectionReactions = combinedLoad.GetShearForces().OrderBy(x => x.GetStartPoint().X)
                .ThenBy(x => x.GetEndPoint().Y).ToList();
        }

        private IList<ILineLoad3D> GetLoadsOtherPlanes()
        {
            // Keeps the results whose global Z axis is not parallel to the forward vector of the
            // selector's quaternion, checked with precision 6. It then gathers their X, Y and Z
            // line forces for the current combination.
            List<DimensionResult3D>
                withoutForceInZ = buildingSelector.ReactionInformationObject.LoadsOnPlane.Where(x =>
                    !x.GetGlobalZ().IsParallel(buildingSelector.Get.Quaternion().GetForwardVector(), 6)).ToList();

            Guid loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            var forces = new List<ILineLoad3D>();
            foreach (DimensionResult3D dimensionResult3D in withoutForceInZ)
            {
                forces.AddRange(dimensionResult3D.GetForceX(loadCombinationGuid));
                forces.AddRange(dimensionResult3D.GetForceY(loadCombinationGuid));
                forces.AddRange(dimensionResult3D.GetForceZ(loadCombinationGuid));
            }

            return forces;
        }

        private void GetReactionOnPlane()
        {
            Guid loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            var forcesOnPlane = new List<ReactionNormalLoad2D>();
            foreach (DimensionResult3D dimensionResult3D in buildingSelector.ReactionInformationObject.LoadsOnPlane)
            {
                foreach (ILineLoad3D loadsOnElement in dimensionResult3D.GetForceY(loadCombinationGuid))
                {
                    ElementEdgeSelector reactionMaterialInformation = new ElementEdgeSelector(unitOfWork,
                        dimensionResult3D.GetElementGuid(), dimensionResult3D.GetEdge().EdgeConnectionType,
                        dimensionResult3D.GetLineIndex());

                    // A negative value sets the flag for that end.
                    bool gammaLoadStart = loadsOnElement.StartValue < 0;
                    bool gammaLoadEnd = loadsOnElement.EndValue < 0;

                    // A value smaller than 1e-6 in size has no sign of its own, so it takes the
                    // other end's flag. For example, start 0 and end -3 give true at both ends. If
                    // both ends are near zero, the start takes the end's flag.
                    if (Math.Abs(loadsOnElement.StartValue) < Math.Pow(10, -6))
                    {
                        gammaLoadStart = gammaLoadEnd;
                    }
                    else if (Math.Abs(loadsOnElement.EndValue) < Math.Pow(10, -6))
                    {
                        gammaLoadEnd = gammaLoadStart;
                    }

                    // The 3D start and end points are converted to Point2D so the load can be
                    // located in the plane.
                    Location2D location = new Location2D((Point2D)loadsOnElement.Start, (Point2D)loadsOnElement.End);

                    LoadSegment2D loadSegment =
                        new LoadSegment2D(IoC.Get<IDecimalSettings>(), loadsOnElement.StartValue,
                            loadsOnElement.EndValue, location);
                    // Each reaction carries the edge selector of its own element edge. Its
                    // direction is the line's direction turned counterclockwise by a right angle.
                    ReactionNormalLoad2D reactionNormalLoad2D = new ReactionNormalLoad2D(
                        new List<ElementEdgeSelector>() { reactionMaterialInformation }, location, loadSegment,
                        loadCombinationGuid, gammaLoadStart, gammaLoadEnd,
                        ((IDirection<Point2D>)location.GetLine())
                        .GetDirectionPerpendicularCounterClockwise());

                    forcesOnPlane.Add(reactionNormalLoad2D);
                }
            }

            // Replaces the whole list, so reactions from an earlier combination are not kept.
            buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction = forcesOnPlane;
        }

        Type IFluentInterface.GetType()
        {
            // Inside the class, the simple name resolves to Object.GetType and not to this
            // explicit implementation, so this returns the runtime type without recursing.
            return GetType();
        }
    }
}
