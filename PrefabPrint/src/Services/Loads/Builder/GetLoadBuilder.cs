/*
 * Reads the load data for the current load combination out of the shared BuildingSelector, mostly
 * from its LoadInformationObject, so its results depend on what was stored there when the
 * combination was set. Point and line loads are joined per combination through IJoinLoads. The 2D
 * line loads are combined with edge-connection reactions from other planes and merged by
 * LoadMerge2D. The element-specific overloads filter the joined lists by assigned element guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Loads;
using Domain.Services.Selector;
using Domain.Services.Selector.Loads;
using PrefabPrint.Services.Loads.Join;
using PrefabPrint.Services.Shell;

namespace PrefabPrint.Services.Loads.Builder
{
    public class GetLoadBuilder : IGetLoadBuilder,
        IFluentInterface
    {
        private readonly BuildingSelector buildingSelector;

        public GetLoadBuilder(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public ILoadCombination LoadCombination()
        {
            var loadCombination = buildingSelector.UnitOfWork.LoadCombinationRepository.Get(buildingSelector.LoadInformationObject.LoadCombinationGuid);
            // When the stored combination guid is not found in the repository, a new combination
            // of type Characteristic is returned, created fresh on each call.
            return loadCombination ?? new global::Domain.Models.Dimension.LoadCombination.LoadCombination
            {
                LoadCombinationType = DataStructureDimension.Enums.LoadCombinationType.Characteristic
            };
        }

        public IEnumerable<ILoadCombinationLoadCase> LoadCasesInLoadCombination()
        {
            var result = buildingSelector.UnitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(buildingSelector.LoadInformationObject.LoadCombinationGuid);
            return result;
        }

        public IEnumerable<IPointLoad> PointLoads()
        {
            var loadCombinationGuid = buildingSelector.LoadInformationObject.LoadCombinationGuid;
            return IoC.Get<IJoinLoads>().PointLoads(buildingSelector.LoadInformationObject.PointLoads, loadCombinationGuid);
        }

        public string GetPointLoadReference(IPointLoad pointLoad)
        {
            // Concatenates the two guid strings without a separator, so the same point load gets a
            // different key in each combination.
            return $"{pointLoad.Guid}{buildingSelector.Loads.Get.LoadCombination().Guid}";
        }

        public IEnumerable<IPointLoad> PointLoads(Guid elementGuid)
        {
            // Rejoins all point loads on every call and then keeps only those assigned to the
            // given element.
            return PointLoads().Where(x => x.AssignedToElementGuid == elementGuid);
        }

        public IEnumerable<ILineLoad3D> LineLoads()
        {
            var loadCombinationGuid = buildingSelector.LoadInformationObject.LoadCombinationGuid;
            return IoC.Get<IJoinLoads>().LineLoads(buildingSelector.LoadInformationObject.LineLoads, loadCombinationGuid);
        }

        public IEnumerable<ILineLoad3D> LineLoads(Guid elementGuid)
        {
            return LineLoads().Where(x => x.AssignedToElementGuid == elementGuid);
        }

        public IEnumerable<NormalLineLoad2D> LineLoadsNormalToAxis()
        {
            var loads = new List<NormalLineLoad2D>();
            loads.AddRange(buildingSelector.LoadInformationObject.LineLoads2DNormalToAxis);
            // Normal reactions from edge connections on other planes are added before merging, so
            // callers get applied loads and those reactions as one merged list.
            loads.AddRange(buildingSelector.GetReactions.GetAllNormalEdgeConnectionReactionsOtherPlanes());

            return IoC.Get<LoadMerge2D>().MergeLineLoads(loads);
        }

        public IEnumerable<LoadParallelToLine2D> LineLoads2DParallelToAxis()
        {
            var loads = new List<LoadParallelToLine2D>();
            loads.AddRange(buildingSelector.LoadInformationObject.LineLoads2DParallelToAxis);
            loads.AddRange(buildingSelector.GetReactions.GetAllShearEdgeConnectionReactionsOtherPlanes());
            return IoC.Get<LoadMerge2D>().MergeLoadsParallelToLine(loads);
        }

        public IEnumerable<LoadParallelToLine2D> LineMoments2DParallelToAxis()
        {
            var loads = new List<LoadParallelToLine2D>();
            // Moments are copied into a new list without adding reactions or merging, unlike the
            // two methods above.
            loads.AddRange(buildingSelector.LoadInformationObject.LineMoments2DParallelToAxis);

            return loads;
        }

        public double GetSelfWeightPartialCoefficient()
        {
            // Sum of the coefficients of the self-weight load cases, computed when the combination
            // is set; it is 0.0 if none of the cases is self-weight.
            return buildingSelector.LoadInformationObject.GammaSelfWeight;
        }

        public bool AnyLoads()
        {
            // The checks short-circuit in this order, and the two line-load checks rebuild and
            // merge their lists on every call. Line moments are not consulted.
            if (PointLoads().Any())
                return true;
            if (LineLoadsNormalToAxis().Any())
                return true;
            if (LineLoads2DParallelToAxis().Any())
                return true;

            return false;
        }
    }
}
