/*
 * Gathers everything that belongs to one storey into a caller-supplied BuildingSelector: a fixed
 * global frame, the elements on the storey, bounding boxes, the edge connection results lying in
 * the plane and the loads on those elements. SelectStorey stores the selector in a field and then
 * runs four private steps in a fixed order. The later steps read the element lists that the first
 * step wrote, through the selector's Shells() and Bars() views. Each call replaces the stored
 * selector, so calls on one instance should not overlap.
 */
using Common.Geometry;
using Common.Math;
using System.Linq;
using Common.Interfaces.Geometry.Dimensions3D;
using PrefabPrint.Services.Bars.Anchorage;
using PrefabPrint.Services.Shell;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using System;
using System.Collections.Generic;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork.Repository;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads;
using PrefabPrint.Services.Loads.Builder.Storey;
using PrefabPrint.Services.Reactions;

namespace PrefabPrint.Services.Location.Storey
{
    /// <summary>
    /// Selects relevant objects on a storey
    /// </summary>
    public class StoreyPlaneSelector
    {
        private readonly SelectAnchorages selectAnchorages;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private readonly Quaternion defaultQuaternion;
        /// <summary>
        /// Assigned at the start of each SelectStorey call and read by every private step, so the
        /// private methods assume it has already been set.
        /// </summary>
        private BuildingSelector buildingSelector;

        public StoreyPlaneSelector(
            SelectAnchorages selectAnchorages,
            EdgeConnectionResultSelector edgeConnectionResultSelector)
        {
            this.selectAnchorages = selectAnchorages;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            // The default orientation is built once per instance from the global unit X and Y
            // axes. SelectStorey hands out a deep copy, so callers do not share this value.
            Point3D unitX = new Point3D(1, 0, 0);
            Point3D unitY = new Point3D(0, 1, 0);
            defaultQuaternion = new Matrix3X3(unitX, unitY).ConvertTransformationMatrixToQuaternion();
        }

        /// <summary>
        /// Selects all relevant information for the storey guid given, and returns the building selector with all information.
        /// </summary>
        /// <param name="storeyGuid">The storey guid.</param>
        /// <param name="inputBuildingSelector">The building selector to fill.</param>
        /// <returns></returns>
        public BuildingSelector SelectStorey(Guid storeyGuid, BuildingSelector inputBuildingSelector)
        {
            buildingSelector = inputBuildingSelector;
            // Global location info
            buildingSelector.LocationObject.Quaternion = defaultQuaternion.DeepCopy();
            // The storey plane is always the horizontal plane z = 0 with an upward normal,
            // whatever storey is given.
            buildingSelector.LocationObject.Plane = Plane.NewPlane().PointOnPlane(0, 0, 0).NormalVector(0, 0, 1);
            buildingSelector.LocationObject.StoreyGuid = storeyGuid;

            // Order matters here: the element lists must exist before the bounding box, the
            // results and the loads are derived from the shells and bars they contain.
            SelectStorey();
            SetBoundingBox();
            Results();
            SelectLoads();

            return buildingSelector; 
        }

        private IList<IElementDefinition<T>> SelectElementsOnStorey<T>( 
            IEnumerable<IElementDefinition<T>> elementsToSelectStorey) where T : IElementMark => 
            elementsToSelectStorey.Where(x => x.Element.Storey == buildingSelector.LocationObject.StoreyGuid).ToList();

        private void SelectStorey()
        {
            buildingSelector.ElementsObject.Walls = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetWallElements());
            buildingSelector.ElementsObject.Plates = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetPlateElements());
            buildingSelector.ElementsObject.ProfiledPlates = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetPanelElements());
            buildingSelector.ElementsObject.FictitiousShells = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetFictitiousShellElements());

            // Physical bars are listed once and then split by mark type into beams, columns and
            // trusses; bars of any other type are not selected.
            var beamColumnTrusses = buildingSelector.ElementJoinedMarkService.GetPhysicalBarElements().ToList();
            buildingSelector.ElementsObject.Beams = SelectElementsOnStorey(beamColumnTrusses
                .Where(x => x.Mark.Type == ElementType.Beam));
            buildingSelector.ElementsObject.Columns = SelectElementsOnStorey(beamColumnTrusses
                .Where(x => x.Mark.Type == ElementType.Column));
            buildingSelector.ElementsObject.FictitiousBars = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetFictitiousBarElements());
            buildingSelector.ElementsObject.Covers = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetCoverElements());

            //Selects anchorages inside the shells
            buildingSelector.ElementsObject.Anchorage = selectAnchorages
                .GetTrussesInsideShells(buildingSelector
                    .Shells().GetFEMMarks().Select(x => x.Element.Guid).ToList()).ToList();

            // A truss already claimed as an anchorage is excluded here, so it ends up in only one
            // of the two lists.
            buildingSelector.ElementsObject.Trusses = SelectElementsOnStorey(beamColumnTrusses
                .Where(x => x.Mark.Type == ElementType.Truss
                            && !buildingSelector.ElementsObject.Anchorage
                                .Select(anchorage => anchorage.Truss.Element.Guid).Contains(x.Element.Guid)));
        }

        private void SetBoundingBox()
        {
            // The box encloses every shell and every bar returned by GetAllBarsOnPlane.
            var boundingBoxCovers = new BoundingBox3D(
                buildingSelector
                    .Shells().GetFEMMarks()
                    .Select(x => x.GetBoundingBox3D())
                    .ToList());
            boundingBoxCovers.AddRange(buildingSelector
                .Bars().GetAllBarsOnPlane()
                .Select(x => x.GetBoundingBox3D()));

            buildingSelector.LocationObject.BoundingBox3D = boundingBoxCovers;
            // At this point the excluding-anchorage boxes get the same extent as the full box. The
            // 3D one is a deep copy, so a later change to one box does not alter the other, and
            // each 2D box is built separately from the same 3D box.
            buildingSelector.LocationObject.BoundingBoxExcludingAnchorage3D = boundingBoxCovers.DeepCopy();
            buildingSelector.LocationObject.BoundingBox2D = new BoundingBox2D(boundingBoxCovers);
            buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D = new BoundingBox2D(boundingBoxCovers);
        }

        private void Results()
        {
            // Installs a storey load builder on the selector, using the selector's own unit of
            // work, before any results are read.
            buildingSelector.Loads.Set = new SetStoreyLoadBuilder(buildingSelector, buildingSelector.UnitOfWork);
            IList<DimensionResult3D> allResultsOnStorey = edgeConnectionResultSelector
                .GetElementsLoads(buildingSelector
                    .Shells().GetFEMMarks());
            // Only results whose global Y axis points straight down are kept. The Z component must
            // lie within 1e-5 of -1, so -0.999995 passes and -0.9999 fails.
            buildingSelector.ReactionInformationObject.LoadsOnPlane = allResultsOnStorey
                .Where(x => Math.Abs(x.GetGlobalY().Z - -1) < Math.Pow(10, -5)).ToList();
        }

        private void SelectLoads()
        {
            // Loads are matched by the guid of the element they are assigned to; the guids come
            // from the bars on the plane and from all selected shells.
            List<Guid> elementsOnPlane = new List<Guid>();

            elementsOnPlane.AddRange(buildingSelector.Bars().GetAllBarsOnPlane()
                .Select(x => x.Element.Guid));
            elementsOnPlane.AddRange(buildingSelector.Shells().SelectAll().Select(x => x.Element.Guid));

            List<IPointLoad> allPointLoads = buildingSelector.UnitOfWork.PointLoadRepository
                .GetLoadsAssignedToElements(elementsOnPlane).ToList();
            List<ILineLoad3D> allLineLoads = buildingSelector.UnitOfWork.LineLoadRepository
                .GetLoadsAssignedToElements(elementsOnPlane).ToList();

            // Cover loads on the same elements are appended to the regular ones, so both lists mix
            // the two sources.
            allPointLoads.AddRange(buildingSelector.UnitOfWork.CoverPointLoadRepository
                .GetLoadsAssignedToElements(elementsOnPlane));
            allLineLoads.AddRange(buildingSelector.UnitOfWork.CoverLineLoadRepository
                .GetLoadsAssignedToElements(elementsOnPlane));

            buildingSelector.LoadInformationObject.PointLoads = allPointLoads;
            buildingSelector.LoadInformationObject.LineLoads = allLineLoads;
        }
    }
}
