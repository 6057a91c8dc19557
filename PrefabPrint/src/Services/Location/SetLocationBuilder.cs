/*
 * Narrows a shared building selector to one location (a plane, a storey, a grid line or a single
 * shell) and fills its element lists, bounding boxes, loads and reactions for that location. The
 * fluent setters Plane, Storey and GridLine store the choice on the selector's location object and
 * raise two private flags. SetLocation consumes those flags: SelectPlane refetches and
 * plane-filters the element lists only when the plane flag is set, and SelectStorey narrows them
 * by storey only when the storey flag is set and a storey is stored. Bounding boxes are built
 * after filtering because they come from the filtered shells and bars. Loads are read last because
 * they are gathered by the guids of the selected elements. SelectShell is a separate path that
 * picks one shell by guid and derives the plane and quaternion from it.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Math;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Loads;
using Domain.Services.Selector.Location;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Services.Loads.Builder;
using PrefabPrint.Services.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;

namespace PrefabPrint.Services.Location
{
    public class SetLocationBuilder : ISetLocationBuilder
    {
        private readonly BuildingSelector buildingSelector;
        /// <summary>
        /// The flags persist between calls. planeChanged makes the next SelectPlane refetch every
        /// element from the model, and storeyChanged makes SelectStorey apply the storey filter.
        /// Each flag is reset by the method that consumes it, and SelectPlane also re-raises
        /// storeyChanged whenever a storey guid is stored.
        /// </summary>
        private bool planeChanged, storeyChanged;

        public SetLocationBuilder(BuildingSelector buildingSelector) => this.buildingSelector = buildingSelector;

        /// <summary>
        /// Stores the plane and flags a rebuild when it differs from the stored one under Plane's
        /// != operator. A plane whose normal is parallel to global Z, as judged by IsParallel with
        /// the argument 6, also gets a quaternion built from the global X and Y axes.
        /// </summary>
        public ISetLocationBuilder Plane(Plane planeInput)
        {
            if (buildingSelector.LocationObject.Plane != planeInput) { planeChanged = true; }
            buildingSelector.LocationObject.Plane = planeInput;
            // For a non-horizontal plane the quaternion is left untouched here, so an earlier
            // value remains until SelectPlane runs after a change and replaces it.
            if (!planeInput.NormalVector3D.IsParallel(new Point3D(0, 0, 1), 6)) return this;
            var quaternionPoint1 = new Point3D(1, 0, 0);
            var quaternionPoint2 = new Point3D(0, 1, 0);
            buildingSelector.LocationObject.Quaternion = new Common.Math.Matrix3X3(quaternionPoint1, quaternionPoint2).ConvertTransformationMatrixToQuaternion();
            return this;
        }

        public ISetLocationBuilder Storey(Guid storeyGuidInput)
        {
            if (buildingSelector.LocationObject.StoreyGuid != storeyGuidInput)
            {
                // An empty guid is stored and forces a full rebuild from the plane, so no storey
                // filter is applied on the next SetLocation.
                if (storeyGuidInput == Guid.Empty)
                {
                    buildingSelector.LocationObject.StoreyGuid = storeyGuidInput;
                    planeChanged = true;
                    return this;
                }

                // Both flags are raised on purpose. Lists already filtered for an earlier storey
                // would lack the new storey's elements, so SelectPlane first restores the full
                // lists and SelectStorey then narrows them.
                planeChanged = true;
                storeyChanged = true;
            }

            buildingSelector.LocationObject.StoreyGuid = storeyGuidInput;

            return this;
        }

        /// <summary>
        /// Clears the selector so the storey selection starts from an empty state, then hands the
        /// work to a StoreyPlaneSelector resolved from the container. The builder's flags are not
        /// touched on this path.
        /// </summary>
        public IBuildingSelector StoreyHorizontalPlane(Guid storeyGuid)
        {
            buildingSelector.Clear();
            return IoC.Get<PrefabPrint.Services.Location.Storey.StoreyPlaneSelector>().SelectStorey(storeyGuid, buildingSelector);
        }

        /// <summary>
        /// Resolves the grid line through the repository and uses its plane. A rebuild is flagged
        /// when no plane was stored yet or the stored one is not Equals to it. Unlike Plane, no
        /// quaternion is set here, so SelectPlane later takes it from the first FEM shell or from
        /// the plane's simplest quaternion.
        /// </summary>
        public ISetLocationBuilder GridLine(Guid gridLineGuid)
        {
            var planeFromGridLine = buildingSelector.UnitOfWork.GridLineRepository.Get(gridLineGuid).GetPlane();
            if (buildingSelector.LocationObject.Plane == null || !buildingSelector.LocationObject.Plane.Equals(planeFromGridLine)) planeChanged = true;
            buildingSelector.LocationObject.Plane = planeFromGridLine;
            return this;
        }

        #region Project

        /// <summary>
        /// Builds the selection around one shell guid, searched among slab, panel and fictitious
        /// shell elements. All four shell lists are reset to empty, and a match is added only if
        /// its mark type is the one expected for that list. If GetFEMMarks then yields nothing, the
        /// First() calls below throw InvalidOperationException.
        /// </summary>
        public IBuildingSelector SelectShell(Guid shellGuid)
        {
            buildingSelector.Loads.Set = new SetLoadBuilder(buildingSelector, buildingSelector.UnitOfWork);
            var slabMark = buildingSelector.ElementJoinedMarkService.GetSlabElements().FirstOrDefault(x => x.Element.Guid == shellGuid);
            var panelMark = buildingSelector.ElementJoinedMarkService.GetPanelElements().FirstOrDefault(x => x.Element.Guid == shellGuid);
            var fictitiousSlabMark = buildingSelector.ElementJoinedMarkService.GetFictitiousShellElements().FirstOrDefault(x => x.Element.Guid == shellGuid);

            buildingSelector.ElementsObject.Walls = new List<IElementDefinition<ISlabMark>>();
            buildingSelector.ElementsObject.Plates = new List<IElementDefinition<ISlabMark>>();
            buildingSelector.ElementsObject.ProfiledPlates = new List<IElementDefinition<IPanelMark>>();
            buildingSelector.ElementsObject.FictitiousShells = new List<IElementDefinition<IFictitiousShellMark>>();

            // A slab match goes to Walls or Plates according to its mark type. A slab of any other
            // type is not added anywhere.
            if (slabMark != null && slabMark.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Wall) buildingSelector.ElementsObject.Walls.Add(slabMark);
            if (slabMark != null && slabMark.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Plate) buildingSelector.ElementsObject.Plates.Add(slabMark);
            if (panelMark != null && panelMark.Mark.Type == Domain.DataTransferObject.Enums.ElementType.ProfiledPlate) buildingSelector.ElementsObject.ProfiledPlates.Add(panelMark);
            if (fictitiousSlabMark != null && fictitiousSlabMark.Mark.Type == Domain.DataTransferObject.Enums.ElementType.FictitiousShell) buildingSelector.ElementsObject.FictitiousShells.Add(fictitiousSlabMark);

            // Quaternion and plane are both taken from the first FEM shell. That same shell is the
            // reference every bar is tested against below.
            buildingSelector.LocationObject.Quaternion = buildingSelector.Shells().GetFEMMarks().First().Element.Quaternion;
            buildingSelector.LocationObject.Plane = buildingSelector.Shells().GetFEMMarks().First().GetPlane();

            var element = buildingSelector.Shells().GetFEMMarks().First();
            // A bar is kept when its line segment, moved to global coordinates with the bar's own
            // quaternion and placement, intersects the shell in its plane.
            var bars = buildingSelector.ElementJoinedMarkService.GetPhysicalBarElements().Where(x => element.IsLineIntersectingInPlane(x.Mark.GetLineSegment().TransformLocalToGlobal(x.Element.Quaternion, x.Element.Placement))).ToList();
            var fictitiousBars = buildingSelector.ElementJoinedMarkService.GetFictitiousBarElements().Where(x => element.IsLineIntersectingInPlane(x.Mark.GetLineSegment().TransformLocalToGlobal(x.Element.Quaternion, x.Element.Placement))).ToList();

            buildingSelector.ElementsObject.Beams = bars.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Beam).ToList();
            buildingSelector.ElementsObject.Columns = bars.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Column).ToList();
            buildingSelector.ElementsObject.Trusses = bars.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Truss).ToList();
            // The intersecting beams, columns and trusses are narrowed a second time, to those
            // lying on the shell's plane.
            buildingSelector.ElementsObject.Beams = buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(buildingSelector.LocationObject.Plane, buildingSelector.ElementsObject.Beams).ToList();
            buildingSelector.ElementsObject.Columns = buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(buildingSelector.LocationObject.Plane, buildingSelector.ElementsObject.Columns).ToList();
            buildingSelector.ElementsObject.Trusses = buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(buildingSelector.LocationObject.Plane, buildingSelector.ElementsObject.Trusses).ToList();
            buildingSelector.ElementsObject.FictitiousBars = fictitiousBars;
            // GetTrussesInsideShells reads ElementsObject.Trusses, so anchorages must be computed
            // before Trusses is emptied on the next line. After that, trusses survive in this
            // selection only as anchorages.
            buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();
            buildingSelector.ElementsObject.Trusses = new List<IElementDefinition<IBarMark>>();

            // The boxes depend on the plane, quaternion and filtered lists set above, and each 3D
            // box is derived from its 2D counterpart.
            buildingSelector.LocationObject.BoundingBox2D = SetPlaneBoundingBox();
            buildingSelector.LocationObject.BoundingBox3D = ConvertBoundingBox2DTo3D(buildingSelector.LocationObject.BoundingBox2D);
            buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D = SetPlaneBoundingBoxExcludingAnchorage();
            buildingSelector.LocationObject.BoundingBoxExcludingAnchorage3D = ConvertBoundingBox2DTo3D(buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D);

            // Intersection candidates are split by material: physical bars that have a material
            // and fictitious bars that lack one. Each is tested against the shell using its 3D
            // location.
            buildingSelector.ElementsObject.IntersectingBars = buildingSelector.ElementJoinedMarkService.GetPhysicalBarElements().Where(x => x.HasMaterial() && element.IsIntersectingElement(x.Element.Get3DLocation(x.Mark.GetLineSegment()))).ToList();
            buildingSelector.ElementsObject.IntersectingFictitiousBars = buildingSelector.ElementJoinedMarkService.GetFictitiousBarElements().Where(x => !x.HasMaterial() && element.IsIntersectingElement(x.Element.Get3DLocation(x.Mark.GetLineSegment()))).ToList();

            // The plane is set at this point, so SelectLoads gathers loads for every FEM shell and
            // every bar on the plane. Each call replaces the load lists with new ones rather than
            // appending to them.
            SelectLoads();

            SelectLoads();

            // Edge results are kept only when their element's guid matches the first FEM shell.
            buildingSelector.ReactionInformationObject.LoadsOnPlane = buildingSelector.GetEdgeResults().Where(x => x.GetElement().Element.Guid == buildingSelector.Shells().GetFEMMarks().First().Element.Guid).ToList();

            return buildingSelector;
        }

        #endregion

        #region Non Project

        /// <summary>
        /// Applies any pending plane or storey choice, then recomputes the boxes and intersecting
        /// bars. SelectPlane must run before SelectStorey because the storey filter narrows the
        /// lists SelectPlane produced. Passing false skips the load and reaction step, leaving
        /// whatever LoadInformationObject and ReactionInformationObject already held.
        /// </summary>
        public IBuildingSelector SetLocation(bool readLoadsAndReactions = true)
        {
            // A new SetLoadBuilder is attached on every call, bound to the current selector and
            // unit of work.
            buildingSelector.Loads.Set = new SetLoadBuilder(buildingSelector, buildingSelector.UnitOfWork);
            SelectPlane();
            SelectStorey();
            buildingSelector.LocationObject.BoundingBox2D = SetPlaneBoundingBox();
            buildingSelector.LocationObject.BoundingBox3D = ConvertBoundingBox2DTo3D(buildingSelector.LocationObject.BoundingBox2D);
            buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D = SetPlaneBoundingBoxExcludingAnchorage();
            buildingSelector.LocationObject.BoundingBoxExcludingAnchorage3D = ConvertBoundingBox2DTo3D(buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D);

            var boundingBoxes = new List<BoundingBox2D> { buildingSelector.LocationObject.BoundingBox2D.DeepCopy() }; // This list contains min and max values that occur in all plane elements.

            if (buildingSelector.Location.Get.Quaternion() != null) // Only save intersecting points if the locations is a shell, since a beam has no stiffness perpendicular to its length.
            { 
                var plane = buildingSelector.Get.Plane();
                var quaternion = buildingSelector.Location.Get.Quaternion();
                var boundingBox2D = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();

                // Candidates are found against the box that excludes anchorage. They are then
                // narrowed to bars whose box intersects the full 3D box.
                var planeIntersectingBars = buildingSelector.ElementJoinedMarkService.GetBarsIntersectingPlaneBoundingBox(plane, quaternion, boundingBox2D);
                buildingSelector.ElementsObject.IntersectingBars = planeIntersectingBars.Where(x => x.IsBoxIntersecting(buildingSelector.LocationObject.BoundingBox3D)).ToList();
                var unitOfWork = IoC.Get<IUnitOfWork>();
                foreach (var bar in buildingSelector.ElementsObject.IntersectingBars) // Loop through all bars that intersect with the plane.
                {
                    // Each section part of the bar's start section is rotated into the plane's
                    // orientation and shifted to the point where the bar crosses the plane. Its 2D
                    // box joins the list, so a column cutting a wall close to the wall's edge can
                    // widen the box beyond the wall outline.
                    foreach (var sectionGuid in unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.StartSection))
                    {
                        var sectionOfLocation = IoC.Get<IBarService>().GetRotatedBarIntersectingPlaneSection(sectionGuid: sectionGuid, originalPoint: bar.Mark.PhysicalAlignment.First(), quaternion: bar.Element.Quaternion, planeQuaternion: quaternion);
                        var pointOnPlane = buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(bar);
                        var boundingBox = sectionOfLocation.Geometry.Add(pointOnPlane).GetBoundingBox2D();
                        boundingBoxes.Add(boundingBox);
                    }
                }

                var fictitiousBarsOnPlane = buildingSelector.ElementJoinedMarkService.GetFictitiousBarsIntersectingPlaneBoundingBox(plane, quaternion, boundingBox2D);

                buildingSelector.ElementsObject.IntersectingFictitiousBars = fictitiousBarsOnPlane.Where(x => x.IsBoxIntersecting(buildingSelector.LocationObject.BoundingBox3D)).ToList();
            }
            // The 2D box becomes the union of the shell-and-bar box and every section box,
            // replacing the value set earlier in this method. BoundingBox3D and both
            // excluding-anchorage boxes are not recomputed and keep their earlier extents.
            buildingSelector.LocationObject.BoundingBox2D = new BoundingBox2D(boundingBoxes);

            if (readLoadsAndReactions)
            {
                // Loads come first, then the edge results on the plane.
                // ElementReactionsOtherPlanes keeps only those results whose global Z direction is
                // not parallel to the plane normal under IsParallel with the argument 6.
                SelectLoads();
                var plane = buildingSelector.Get.Plane();
                buildingSelector.ReactionInformationObject.LoadsOnPlane = buildingSelector.GetEdgeResults().GetOnPlane(plane).ToList();
                buildingSelector.ReactionInformationObject.ElementReactionsOtherPlanes = buildingSelector.ReactionInformationObject.LoadsOnPlane.Where(result => !result.GetGlobalZ().IsParallel(plane.NormalVector3D, 6)).ToList();
            }

            return buildingSelector;
        }

        

        /// <summary>
        /// Maps a 2D box in plane coordinates to a global 3D box, using the first shell (or, if
        /// there are none, the first bar on the plane) as reference. Each corner is subtracted from
        /// the element's 2D placement, so the larger corner yields the smaller offset; that is why
        /// MaximumPoint feeds minimumPoint. For example, a placement of (10,0) with corners (2,1)
        /// and (6,4) gives offsets (8,-1) and (4,-4). Each offset is then lifted to 3D, transformed
        /// by the element quaternion, has the placement subtracted and is negated by Scale(-1).
        /// </summary>
        private BoundingBox3D ConvertBoundingBox2DTo3D(BoundingBox2D boundingBox2D)
        {
            var shells = buildingSelector.Shells().SelectAll().ToList(); // Get all shells
            var bars = buildingSelector.Bars().GetAllBarsOnPlane().ToList(); // Get all bars on the plane

            if (!shells.Any() && !bars.Any())
            {
                // With neither shells nor bars, the box is built from two default-constructed
                // points.
                return new BoundingBox3D(new List<Point3D>() { new Point3D(), new Point3D() });
            }

            var element = shells.Any() ? shells.First().Element : bars.First().Element;
            var minimumPoint2D = element.GetPlacement2D().Subtract(boundingBox2D.MinimumPoint);
            var minimumPoint = new Point3D(element.GetPlacement2D().Subtract(boundingBox2D.MaximumPoint)).TransformPoint(element.Quaternion).Subtract(element.Placement);
            var maximumPoint = new Point3D(minimumPoint2D).TransformPoint(element.Quaternion).Subtract(element.Placement);
            return new BoundingBox3D(new List<Point3D>() { minimumPoint.Scale(-1), maximumPoint.Scale(-1) });
        }

        /// <summary>
        /// Replaces the list passed by ref with a new list of the elements whose Storey equals the
        /// stored storey guid. Passing ElementsObject members by ref requires them to be fields,
        /// and the filtered list is written back into that field.
        /// </summary>
        private void SelectElementsOnStorey<T>(ref IList<IElementDefinition<T>> elementsToSelectStorey) where T : IElementMark
        {
            elementsToSelectStorey = elementsToSelectStorey.Where(x => x.Element.Storey == buildingSelector.LocationObject.StoreyGuid).ToList();
        }

        /// <summary>
        /// Unions the 2D boxes of all selected shells in the location's orientation. Bars on the
        /// plane and the trusses of rebar anchorages are added only when a quaternion exists; with
        /// a null quaternion, only shells contribute.
        /// </summary>
        private BoundingBox2D SetPlaneBoundingBox()
        {
            var quaternion = buildingSelector.Location.Get.Quaternion();
            var boundingBoxes = buildingSelector.Shells().SelectAll().Select(element => element.GetBoundingBox2D(quaternion)).ToList();
            if (quaternion != null)
            {
                boundingBoxes.AddRange(buildingSelector.Bars().GetAllBarsOnPlane().Select(element => element.GetBoundingBox2D(quaternion)).ToList());
                boundingBoxes.AddRange(buildingSelector.Bars().GetRebarAnchorage().Select(element => element.Truss.GetBoundingBox2D(quaternion)).ToList());
                
            }
            return new BoundingBox2D(boundingBoxes);
        }

        /// <summary>
        /// Same union as SetPlaneBoundingBox, but the bars come from the set that excludes
        /// anchorages and no anchorage trusses are added. SetLocation uses this box to find
        /// candidate intersecting bars.
        /// </summary>
        private BoundingBox2D SetPlaneBoundingBoxExcludingAnchorage()
        {
            var quaternion = buildingSelector.Location.Get.Quaternion();
            var boundingBoxes = buildingSelector.Shells().SelectAll().Select(element => element.GetBoundingBox2D(quaternion)).ToList();
            if (quaternion != null) boundingBoxes.AddRange(buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Select(element => element.GetBoundingBox2D(quaternion)).ToList()); 
            return new BoundingBox2D(boundingBoxes);
        }

        /// <summary>
        /// Pairs each truss in ElementsObject.Trusses with the shells holding its end points. The
        /// selected shells are searched first. If exactly one end is found, every shell on the
        /// first shell's plane is searched, so the other end can connect to a shell outside the
        /// current storey filter. A truss may still be added with one end left unconnected after
        /// that second pass. The result is empty when no shell is selected.
        /// </summary>
        private IEnumerable<IAnchorage> GetTrussesInsideShells()
        {
            var anchorages = new List<IAnchorage>();
            var shells = buildingSelector.Shells().SelectAll().ToList();
            var firstShell = shells.FirstOrDefault();
            if (firstShell == null) return new List<IAnchorage>();
            var allShellsOnPlane = IoC.Get<IElementJoinedMarkService>().GetShellElements(firstShell.GetPlane()).ToList();

            foreach (var truss in buildingSelector.ElementsObject.Trusses)
            {
                // An IAnchorage is resolved from the container for each truss and filled with
                // connected shell guids.
                var rebarAnchorage = IoC.Get<IAnchorage>();
                var rebarBoundingBox2D = truss.GetBoundingBox2D(buildingSelector.Location.Get.Quaternion());
                // The truss ends are read from Edge.Points[0] and [1] in local coordinates and
                // moved to global coordinates with the truss's own quaternion and placement.
                var startPoint3D = truss.Mark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement);

                var endPoint3D = truss.Mark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement);
                rebarAnchorage = ConnectAnchorageWithShell(rebarAnchorage, startPoint3D, endPoint3D, rebarBoundingBox2D, shells);
                // A truss is skipped when neither end lies inside a selected shell, or when both
                // ends lie in the same shell. For example, start in shell A and end outside every
                // selected shell gives (A, Empty), which triggers the wider search below.
                if (rebarAnchorage.StartConnectedElementGuid == Guid.Empty && rebarAnchorage.EndConnectedElementGuid == Guid.Empty) continue;
                if (rebarAnchorage.StartConnectedElementGuid == rebarAnchorage.EndConnectedElementGuid) continue;
                if (rebarAnchorage.StartConnectedElementGuid == Guid.Empty || rebarAnchorage.EndConnectedElementGuid == Guid.Empty)
                {
                    rebarAnchorage = ConnectAnchorageWithShell(rebarAnchorage, startPoint3D, endPoint3D, rebarBoundingBox2D, allShellsOnPlane);
                }

                rebarAnchorage.Truss = truss;
                anchorages.Add(rebarAnchorage);
            }
            return anchorages;
        }

        /// <summary>
        /// Only shells whose 2D box overlaps the truss box are checked. Both end points are
        /// projected into the shell's local 2D frame relative to its placement. A point inside the
        /// outline but not on its outer edge sets that end's guid. A later matching shell
        /// overwrites an earlier one, and guids are never cleared, so a second call keeps the first
        /// pass's matches unless it replaces them. The same anchorage object is returned, mutated
        /// in place.
        /// </summary>
        private IAnchorage ConnectAnchorageWithShell(IAnchorage rebarAnchorage, Point3D startPoint3D, Point3D endPoint3D, BoundingBox2D rebarBoundingBox2D, IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            foreach (var shell in shells)
            {
                if (!rebarBoundingBox2D.IsIntersecting(shell.GetBoundingBox2D(buildingSelector.Location.Get.Quaternion()))) continue;
                var startPoint2D = startPoint3D.TransformToPoint2D(shell.Element.Quaternion).Subtract(shell.Element.GetPlacement2D());
                var endPoint2D = endPoint3D.TransformToPoint2D(shell.Element.Quaternion).Subtract(shell.Element.GetPlacement2D());
                if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(startPoint2D)) rebarAnchorage.StartConnectedElementGuid = shell.Element.Guid;
                if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(endPoint2D)) rebarAnchorage.EndConnectedElementGuid = shell.Element.Guid;
            }
            return rebarAnchorage;
        }


        /// <summary>
        /// Runs only after a plane change and clears the flag. storeyChanged is set whenever a
        /// storey guid is stored, so SelectStorey re-applies the filter to the freshly fetched
        /// lists. All covers, slabs (split into walls and plates), panels, fictitious shells,
        /// physical bars (split by type) and fictitious bars are refetched from the model before
        /// any plane filter.
        /// </summary>
        private void SelectPlane()
        {
            if (!planeChanged) return;
            planeChanged = false;
            storeyChanged = buildingSelector.LocationObject.StoreyGuid != Guid.Empty;

            buildingSelector.ElementsObject.Covers = buildingSelector.ElementJoinedMarkService.GetCoverElements().ToList();

            var slabMarks = buildingSelector.ElementJoinedMarkService.GetSlabElements().ToList();

            buildingSelector.ElementsObject.Walls = slabMarks.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Wall).ToList();
            buildingSelector.ElementsObject.Plates = slabMarks.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Plate).ToList();
            buildingSelector.ElementsObject.ProfiledPlates = buildingSelector.ElementJoinedMarkService.GetPanelElements().ToList();
            buildingSelector.ElementsObject.FictitiousShells = buildingSelector.ElementJoinedMarkService.GetFictitiousShellElements().ToList();

            var barMarks = buildingSelector.ElementJoinedMarkService.GetPhysicalBarElements().ToList();
            buildingSelector.ElementsObject.Beams = barMarks.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Beam).ToList();
            buildingSelector.ElementsObject.Columns = barMarks.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Column).ToList();
            buildingSelector.ElementsObject.Trusses = barMarks.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Truss).ToList();

            buildingSelector.ElementsObject.FictitiousBars = buildingSelector.ElementJoinedMarkService.GetFictitiousBarElements().ToList();

            if (buildingSelector.LocationObject.Plane == null)
            {
                // With no plane, the lists stay unfiltered. Anchorages are computed here only when
                // no storey filter is pending, because SelectStorey computes them after narrowing
                // the shells.
                if (!storeyChanged) buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();
                return;
            }
            var selectedPlane = buildingSelector.LocationObject.Plane;
            buildingSelector.ElementsObject.Covers = buildingSelector.ElementsObject.Covers.GetOnPlane(selectedPlane).ToList();
            buildingSelector.ElementsObject.Walls = buildingSelector.ElementsObject.Walls.GetOnPlane(selectedPlane).ToList();
            buildingSelector.ElementsObject.Plates = buildingSelector.ElementsObject.Plates.GetOnPlane(selectedPlane).ToList();
            buildingSelector.ElementsObject.ProfiledPlates = buildingSelector.ElementsObject.ProfiledPlates.GetOnPlane(selectedPlane).ToList();
            buildingSelector.ElementsObject.FictitiousShells = buildingSelector.ElementsObject.FictitiousShells.GetOnPlane(selectedPlane).ToList();

            // The location quaternion is a deep copy of the first FEM shell's quaternion, so the
            // two are separate objects. When no FEM shell lies on the plane, it falls back to the
            // plane's simplest quaternion.
            var selectedElement = buildingSelector.Shells().GetFEMMarks().Any() ? buildingSelector.Shells().GetFEMMarks().First() : null;
            if (selectedElement != null) buildingSelector.LocationObject.Quaternion = selectedElement.Element.Quaternion.DeepCopy();
            else buildingSelector.LocationObject.Quaternion = selectedPlane.GetSimplestQuaternion();

            // Bars are filtered only after the quaternion is set, using GetElementsOnPlane rather
            // than the GetOnPlane used for shells.
            buildingSelector.ElementsObject.Beams = buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(buildingSelector.LocationObject.Plane, buildingSelector.ElementsObject.Beams).ToList();
            buildingSelector.ElementsObject.Columns = buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(buildingSelector.LocationObject.Plane, buildingSelector.ElementsObject.Columns).ToList();
            buildingSelector.ElementsObject.Trusses = buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(buildingSelector.LocationObject.Plane, buildingSelector.ElementsObject.Trusses).ToList();

            buildingSelector.ElementsObject.FictitiousBars = buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(buildingSelector.LocationObject.Plane, buildingSelector.ElementsObject.FictitiousBars).ToList();
            if (!storeyChanged) buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();
        }

        /// <summary>
        /// With no pending filter or an empty storey guid, the lists are left as they are and only
        /// the anchorages are recomputed from them. Otherwise the flag is cleared and the shells
        /// are narrowed first. Anchorages are then computed against the storey's shells while
        /// Trusses is still unfiltered, so a truss assigned to another storey can still become an
        /// anchorage. Bars, covers and fictitious bars are filtered after that.
        /// </summary>
        private void SelectStorey()
        {
            if (!storeyChanged || buildingSelector.LocationObject.StoreyGuid == Guid.Empty)
            {
                buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();
                return;
            }

            storeyChanged = false;

            SelectElementsOnStorey(ref buildingSelector.ElementsObject.Walls);
            SelectElementsOnStorey(ref buildingSelector.ElementsObject.Plates);
            SelectElementsOnStorey(ref buildingSelector.ElementsObject.ProfiledPlates);
            SelectElementsOnStorey(ref buildingSelector.ElementsObject.FictitiousShells);
            buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();

            SelectElementsOnStorey(ref buildingSelector.ElementsObject.Beams);
            SelectElementsOnStorey(ref buildingSelector.ElementsObject.Columns);
            SelectElementsOnStorey(ref buildingSelector.ElementsObject.Trusses);

            SelectElementsOnStorey(ref buildingSelector.ElementsObject.Covers);

            SelectElementsOnStorey(ref buildingSelector.ElementsObject.FictitiousBars);
        }

        /// <summary>
        /// With no plane, loads are read for the first FEM shell only, and First() throws if there
        /// is none. With a plane, they are read for every FEM shell plus every bar on the plane.
        /// Cover line and point loads are appended to the newly assigned LineLoads and PointLoads
        /// lists.
        /// </summary>
        private void SelectLoads()
        {
            if (buildingSelector.LocationObject.Plane == null)
            {
                var elementGuid = buildingSelector.Shells().GetFEMMarks().First().Element.Guid;
                buildingSelector.LoadInformationObject.PointLoads = buildingSelector.UnitOfWork.PointLoadRepository.GetLoadsAssignedToElement(elementGuid).ToList();
                buildingSelector.LoadInformationObject.LineLoads = buildingSelector.UnitOfWork.LineLoadRepository.GetLoadsAssignedToElement(elementGuid).ToList();
                foreach (var coverLineLoad in buildingSelector.UnitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(elementGuid).ToList())
                {
                    buildingSelector.LoadInformationObject.LineLoads.Add(coverLineLoad);
                }
                foreach (var coverPointLoad in buildingSelector.UnitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(elementGuid).ToList())
                {
                    buildingSelector.LoadInformationObject.PointLoads.Add(coverPointLoad);
                }
                return;
            }

            // The guid list holds shell guids followed by bar guids; the repositories receive it
            // as one combined set.
            var guids = buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid).ToList();
            guids.AddRange(buildingSelector.Bars().GetAllBarsOnPlane().Select(x => x.Element.Guid).ToList());
            buildingSelector.LoadInformationObject.PointLoads = buildingSelector.UnitOfWork.PointLoadRepository.GetLoadsAssignedToElements(guids).ToList();
            buildingSelector.LoadInformationObject.LineLoads = buildingSelector.UnitOfWork.LineLoadRepository.GetLoadsAssignedToElements(guids).ToList();
            foreach (var coverLineLoad in buildingSelector.UnitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(guids).ToList())
            {
                buildingSelector.LoadInformationObject.LineLoads.Add(coverLineLoad);
            }
            foreach (var coverPointLoad in buildingSelector.UnitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(guids).ToList())
            {
                buildingSelector.LoadInformationObject.PointLoads.Add(coverPointLoad);
            }
        }

        /// <summary>
        /// Returns false for an empty guid. Returns true when the guid matches a selected shell or
        /// a bar returned by Bars().SelectAll(); shells are checked first.
        /// </summary>
        private bool LoadAssignedToElement(Guid elementGuid)
        {
            if (elementGuid == Guid.Empty) return false;
            if (buildingSelector.Shells().SelectAll().Any(x => x.Element.Guid == elementGuid)) return true;
            if (buildingSelector.Bars().SelectAll().Any(x => x.Element.Guid == elementGuid)) return true;

            return false;
        }

        #endregion

    }
}
