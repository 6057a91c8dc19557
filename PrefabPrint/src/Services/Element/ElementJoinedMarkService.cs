/*
 * Joins element records with their marks (slab, panel, cover, fictitious shell, bar and fictitious
 * bar), read from the unit of work's repositories, and returns typed element-definition
 * collections grouped and filtered by kind, plane, storey or guid. Every lookup goes through
 * MergeElementWithMark, which finds each mark's element and drops marks that have none. Composite
 * getters concatenate narrower ones: GetAllElements is all bars plus shells, and GetShellElements
 * is covers plus FEM shells. Truss anchorage detection moves truss endpoints into each coplanar
 * shell's 2D frame to decide which shell holds each end. Nothing is cached, so each call queries
 * the repositories again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.Mark;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Element
{
    public partial class ElementJoinedMarkService : IElementJoinedMarkService
    {
        /// <summary>
        /// Source of every repository read in this class; getters query through it on each call
        /// instead of keeping results.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;

        public ElementJoinedMarkService(IUnitOfWork unitOfWork, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
        }

        public IEnumerable<ElementType> GetElementTypesInProject()
        {
            // Each element type appears once, however many elements share it.
            return GetAllElements().Select(elementDefinition => elementDefinition.Mark.Type).ToList().Distinct();
        }

        public IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> GetAllElements()
        {
            var list = new List<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>>();

            // Bars come before shells in the combined result.
            list.AddRange(GetAllBarElements());
            list.AddRange(GetShellElements());

            return list;
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements()
        {
            return MergeElementWithMark(unitOfWork.SlabRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements(IEnumerable<Guid> elementGuids)
        {
            // The slab repository is keyed by mark guid, so element guids are first translated to
            // the guids of the marks they refer to.
            IEnumerable<Guid> guids = unitOfWork.ElementRepository.GetMarkGuids(elementGuids);

            return MergeElementWithMark(unitOfWork.SlabRepository.Get(guids));
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetWallElements()
        {
            // Walls and plates are slab marks told apart only by Type, so each call merges the
            // whole slab repository before filtering.
            return GetSlabElements().Where(x => x.Mark.Type == ElementType.Wall);
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetPlateElements()
        {
            return GetSlabElements().Where(x => x.Mark.Type == ElementType.Plate);
        }

        public IEnumerable<IElementDefinition<IPanelMark>> GetPanelElements()
        {
            return MergeElementWithMark(unitOfWork.PanelRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalShellMarks()
        {
            var list = new List<IElementDefinition<ISlabMark>>();

            // Panel definitions go into an ISlabMark list, which relies on panel marks being slab
            // marks and on IElementDefinition accepting the wider mark type.
            list.AddRange(GetSlabElements());
            list.AddRange(GetPanelElements());
            return list;
        }

        public IElementDefinition<ISlabMark> GetPhysicalShellMarks(Guid elementGuid)
        {
            Guid markGuid = unitOfWork.ElementRepository.Get(elementGuid).MarkGuid;
            // The slab repository is tried first, then the panel repository; if both yield null,
            // MergeElementWithMark returns null.
            ISlabMark slabMark = unitOfWork.SlabRepository.Get(markGuid);
            if (slabMark != null)
            {
                return MergeElementWithMark(slabMark);
            }

            return MergeElementWithMark(unitOfWork.PanelRepository.Get(markGuid));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetCoverElements()
        {
            return MergeElementWithMark(unitOfWork.CoverRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements()
        {
            return MergeElementWithMark(unitOfWork.FictitiousShellRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements(IEnumerable<Guid> elementGuids)
        {
            IEnumerable<Guid> guids = unitOfWork.ElementRepository.GetMarkGuids(elementGuids);

            return MergeElementWithMark(unitOfWork.FictitiousShellRepository.Get(guids));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetFictitiousAndPanelShellElements()
        {
            var list = new List<IElementDefinition<ICoverMark>>();

            list.AddRange(GetPanelElements());
            list.AddRange(GetFictitiousShellElements());
            return list;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetSlabElementsAsCoverMarks()
        {
            var list = new List<IElementDefinition<ICoverMark>>();

            // The list only widens slab definitions to the ICoverMark element type.
            list.AddRange(GetSlabElements());
            return list;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetPhysicalBarElements()
        {
            return MergeElementWithMark(unitOfWork.BarRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarElements()
        {
            return MergeElementWithMark(unitOfWork.FictitiousBarRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetTrussElements()
        {
            return GetPhysicalBarElements().Where(x => x.Mark.Type == ElementType.Truss);
        }

        /// <summary>
        /// Returns one anchorage per truss with at least one end inside a coplanar FEM shell;
        /// trusses touching no shell are left out. Returning early when there are no shells skips
        /// loading trusses at all.
        /// </summary>
        public IEnumerable<IAnchorage> GetRebarTrussElements()
        {
            var result = new List<IAnchorage>();
            // Gathered once before the loop and reused for every truss.
            var shells = GetFEMShellElements().ToList();
            if (!shells.Any())
            {
                return result;
            }
            foreach (IElementDefinition<IBarMark> truss in GetTrussElements())
            {
                // Edge points are local to the truss; rotating by its quaternion and offsetting by
                // its placement gives global points comparable with any shell. Only the first two
                // edge points are read.
                Point3D globalTrussStart = truss.Mark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement);
                Point3D globalTrussEnd = truss.Mark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement);

                // Requested from the container for each truss; the checks below treat Guid.Empty
                // as an unconnected end.
                IAnchorage rebarAnchorage = IoC.Get<IAnchorage>();
                foreach (var shell in shells)
                {
                    // Coplanarity and bounding-box overlap narrow the candidates before the exact
                    // 2D point test.
                    if (truss.IsOnPlane(shell.GetPlane()) && truss.IsBoxIntersecting(shell))
                    {
                        // A later shell can overwrite an end already set. Example: start inside
                        // shell A, end inside shell B; A sets the start, B sets the end, then the
                        // loop stops.
                        rebarAnchorage = ConnectAnchorageWithShell(rebarAnchorage, globalTrussStart, globalTrussEnd, shell);
                        if (rebarAnchorage.StartConnectedElementGuid != Guid.Empty && rebarAnchorage.EndConnectedElementGuid != Guid.Empty)
                        {
                            break;
                        }
                    }
                }
                // Kept when either end connects, so a truss anchored at one end only is still
                // returned.
                if (rebarAnchorage.StartConnectedElementGuid != Guid.Empty || rebarAnchorage.EndConnectedElementGuid != Guid.Empty)
                {
                    rebarAnchorage.Truss = truss;
                    result.Add(rebarAnchorage);
                }
            }
            return result;
        }

        /// <summary>
        /// Rotates each global point into the shell's plane as 2D and subtracts the shell's 2D
        /// placement, giving coordinates in the mark geometry's frame. A point lying on the outer
        /// edge does not count as connected. The same anchorage instance is changed and returned.
        /// </summary>
        private static IAnchorage ConnectAnchorageWithShell(IAnchorage rebarAnchorage, Point3D startPoint3D, Point3D endPoint3D, IElementDefinition<ICoverMark> shell)
        {
            var transformedStartPoint = startPoint3D.TransformToPoint2D(shell.Element.Quaternion).Subtract(shell.Element.GetPlacement2D());
            var transformedEndPoint = endPoint3D.TransformToPoint2D(shell.Element.Quaternion).Subtract(shell.Element.GetPlacement2D());

            if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(transformedStartPoint))
            {
                rebarAnchorage.StartConnectedElementGuid = shell.Element.Guid;
            }

            if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(transformedEndPoint))
            {
                rebarAnchorage.EndConnectedElementGuid = shell.Element.Guid;
            }

            return rebarAnchorage;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBeamColumnElements()
        {
            // Every physical bar that is not a truss.
            return GetPhysicalBarElements().Where(x => !(x.Mark.Type == ElementType.Truss));
        }

        public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElements()
        {
            var list = new List<IElementDefinition<IBarLocationMark>>();

            list.AddRange(GetPhysicalBarElements());
            // Physical bars come before fictitious ones.
            list.AddRange(GetFictitiousBarElements());
            return list;
        }

        public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElementsExceptRebars()
        {
            IEnumerable<IElementDefinition<IBarLocationMark>> allBars = GetAllBarElements();
            var rebars = GetRebarTrussElements().ToList();
            // Drops only trusses that got an anchorage; unanchored trusses remain. The full
            // anchorage search runs on every call, and each bar is compared with every anchorage.
            return allBars.Where(bar => rebars.All(truss => truss.Truss.Element.Guid != bar.Element.Guid)).ToList();
        }

        public IEnumerable<IElementDefinition<IBarLocationMark>> SelectBarElements(IEnumerable<Guid> barGuids)
        {
            var list = new List<IElementDefinition<IBarLocationMark>>();
            // Materialized so the input is enumerated once and both repositories receive the same
            // list. Unlike GetSlabElements(guids), these guids go to the repositories without
            // element-to-mark translation.
            var guids = barGuids.ToList();
            list.AddRange(MergeElementWithMark(unitOfWork.BarRepository.Get(guids)));
            list.AddRange(MergeElementWithMark(unitOfWork.FictitiousBarRepository.Get(guids)));
            return list;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements()
        {
            // Covers come before the FEM shells.
            var list = GetCoverElements().ToList();
            list.AddRange(GetFEMShellElements());
            return list;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements()
        {
            var list = new List<IElementDefinition<ICoverMark>>();

            // Order is fictitious shells, slabs, then panels; lookups by guid below return the
            // first match in this order.
            list.AddRange(GetFictitiousShellElements());
            list.AddRange(GetSlabElements());
            list.AddRange(GetPanelElements());
            return list;
        }

        public IElementDefinition<ICoverMark> GetFEMShellElement(Guid elementGuid)
        {
            // Builds the full shell list and scans it; null when no shell has that element guid.
            return GetFEMShellElements().FirstOrDefault(x => x.Element.Guid == elementGuid);
        }

        public IElementDefinition<Domain.Models.Dimension.Mark.IElementMark> GetFEMElement(Guid elementGuid)
        {
            // Searches every bar and every shell, covers included; null when nothing matches.
            return GetAllElements().FirstOrDefault(x => x.Element.Guid == elementGuid);
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements(IEnumerable<Guid> elementGuids)
        {
            // Requires element guids to be unique across shells, since a duplicate key makes
            // ToDictionary throw.
            var shells = GetFEMShellElements().ToDictionary(x => x.Element.Guid, x => x);
            var enumerable = new List<IElementDefinition<ICoverMark>>();

            // Results follow the order of the requested guids; unknown guids are skipped, and a
            // guid requested twice is returned twice.
            foreach (var elementGuid in elementGuids)
            {
                if (shells.ContainsKey(elementGuid))
                {
                    enumerable.Add(shells[elementGuid]);
                }
            }

            return enumerable;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements()
        {
            return GetShellElements().Where(x => x.Mark.Type != ElementType.Cover);
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Plane plane)
        {
            // Passes 8 to IsOnPlane, the same argument used by the other plane filters here, so
            // they agree on which shells lie on the plane.
            return GetShellElements().Where(element => element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements(Plane plane)
        {
            // Same set as GetShellElements(plane) with covers removed.
            return GetShellElements().Where(element => element.Mark.Type != ElementType.Cover && element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Guid storeyGuid)
        {
            return GetShellElements().Where(x => x.Element.Storey == storeyGuid);
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Plane plane, Guid storeyGuid)
        {
            // The plane filter runs first, then the storey match on the element's Storey guid.
            return GetShellElements(plane).Where(x => x.Element.Storey == storeyGuid);
        }

        public IEnumerable<IElementDefinition<T>> GetElementsOnPlane<T>(Plane plane, IEnumerable<IElementDefinition<T>> elements) where T : Domain.Models.Dimension.Mark.IElementMark
        {
            return elements.Where(element => element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellsNotCoverNotOnSelectedPlane(Plane plane)
        {
            // Complement of GetShellNoCoverElements(plane): non-cover shells that are not on the
            // plane.
            return GetShellElements().Where(element => element.Mark.Type != ElementType.Cover && !element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlane(Plane plane)
        {
            // The bar's segment runs from its placement to its last edge point turned global; 6 is
            // passed through to IsIntersectingPlane.
            return GetPhysicalBarElements().Where(element => plane.IsIntersectingPlane(element.Element.Placement, element.Mark.Edge.Points.Last().TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement), 6));
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlane(Plane plane)
        {
            return GetFictitiousBarElements().Where(element => plane.IsIntersectingPlane(element.Element.Placement, element.Mark.Edge.Points.Last().TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement), 6));
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlaneBoundingBox(Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D)
        {
            return GetPhysicalBarElements().Where(element => IsIntersectingBarInsideBoundingBox(element, plane, quaternionPlane, boundingBox2D));
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlaneBoundingBox(Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D)
        {
            return GetFictitiousBarElements().Where(element => IsIntersectingBarInsideBoundingBox(element, plane, quaternionPlane, boundingBox2D));
        }

        /// <summary>
        /// Passes only when the bar's line meets the plane, the meeting point lies in the bar's own
        /// box, and that point, rotated into the plane's 2D frame, falls inside the given box. Here
        /// the end point comes from Get3DLocation of the edge's 2D end, not from
        /// TransformLocalToGlobal as in GetBarsIntersectingPlane.
        /// </summary>
        private static bool IsIntersectingBarInsideBoundingBox(IElementDefinition<IBarLocationMark> bar, Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D)
        {
            var line = Line3D.NewLine().StartPoint(bar.Element.Placement).EndPoint(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
            var intersectionPoint = plane.GetIntersectionPoint(line, 6);

            // No intersection point, for example a line parallel to the plane, means no match.
            if (intersectionPoint is null)
            {
                return false;
            }

            if (!bar.IsPointInsideBox(intersectionPoint))
            {
                return false;
            }

            return boundingBox2D.IsPointInside(intersectionPoint.TransformToPoint2D(quaternionPlane));
        }

        /// <summary>
        /// Each mark costs one element-repository query; marks without an element are left out, so
        /// the result can be shorter than the input.
        /// </summary>
        private IEnumerable<IElementDefinition<T>> MergeElementWithMark<T>(IEnumerable<T> marks) where T : Domain.Models.Dimension.Mark.IElementMark
        {
            var enumerable = new List<IElementDefinition<T>>();
            foreach (var mark in marks)
            {
                var element = MergeElementWithMark(mark);
                if (element != null)
                {
                    enumerable.Add(element);
                }
            }
            return enumerable;
        }

        /// <summary>
        /// The mark joined with the element that refers to it; null when there is no mark or no
        /// such element.
        /// </summary>
        private IElementDefinition<T> MergeElementWithMark<T>(T mark) where T : IElementMark
        {
            if (mark == null)
                return null;

            // If several elements refer to the same mark, only the first returned is used.
            var element = unitOfWork.ElementRepository.GetElementsFromMarkGuids(new[] { mark.Guid }).FirstOrDefault();
            if (element == null)
                return null;

            return new ElementDefinition<T>(unitOfWork) { Element = element, Mark = mark };
        }
    }
}
