using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Element;
using PrefabPrint.Print.ElementInformation;

namespace PrefabPrint.Print.Drawing.Object
{
    /// <summary>
    /// Draws the beams lying in the current plane and the members crossing it, each kind on its own
    /// hideable layer. canvas and LoadCombination are set by CreateBars, so the private drawing
    /// methods work only after it has started.
    /// </summary>
    public class PdfCanvasBars
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfIcons pdfIcons;
        private readonly IBarService barService;
        private readonly PdfBarInformation pdfBarInformation;
        private ICanvasBuilderFacade canvas;
        protected ILoadCombination LoadCombination;

        public PdfCanvasBars(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            PdfIcons pdfIcons, IBarService barService, PdfBarInformation pdfBarInformation, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfIcons = pdfIcons;
            this.barService = barService;
            this.pdfBarInformation = pdfBarInformation;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Creates the bars on the canvas
        /// </summary>
        /// <param name="drawBarsOnPlane">Wether or not the bars are drawn.</param>
        /// <param name="drawBarsIntersectingPlane">Wether or not to draw the intersection of the
        /// bars intersecting the plane.</param>
        /// <param name="elementNameIsShown">Wether or not the element name is shown next to the drawing.</param>
        /// <returns>Returns the the canvas with the bars drawn on.</returns>
        public ICanvasBuilderFacade CreateBars(bool drawBarsOnPlane, bool drawBarsIntersectingPlane,
            bool elementNameIsShown)
        {
            canvas = pdfBuilder.ContinueCanvas();
            var planeQuaternion = buildingSelector.Location.Get.Quaternion();
            LoadCombination = buildingSelector.Loads.Get.LoadCombination();

            if (drawBarsOnPlane)
            {
                // The layer and its hide button are created only when the building has beams on
                // the plane, so no empty button is shown. The test uses the "All" query, but the
                // drawing loop below uses a different one.
                if (buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Any())
                {
                    var position = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
                    var elementTypeName = elementTypesLanguage.Beams
                        .UppercaseFirst();

                    // The layer is named with the same text that the shapes and labels use in
                    // AddToLayer. If the two texts differ, the button hides nothing.
                    canvas.Layer.Name(elementTypeName)
                        .HideInLayers()
                        .Build();

                    // The button is placed at the lower-left corner of the "LeftSidePanel" object,
                    // which must already exist on the canvas.
                    canvas.AddHideLayerButton()
                        .RelativeToCanvas(position.GetX(), position.GetY())
                        .Width(20)
                        .Height(13)
                        .VerticalAlignment(VerticalAlignment.Top)
                        .SetBuildReference("LeftSidePanel")
                        .Icon(pdfIcons.BeamIcon.GetNameReference())
                        .Description(elementTypeName)
                        .AddToLayer(elementTypeName)
                        .Build();
                }

                foreach (var bar in buildingSelector.Bars().GetBarsOnPlaneExcludingAnchorages())
                {
                    CreateBarOnPlane(bar, planeQuaternion, elementNameIsShown);
                }

                // Fictitious bars are drawn only when drawBarsOnPlane is true, but their label
                // layer has no button of its own.
                foreach (var fictitiousBar in buildingSelector.Bars().GetAllFictitiousBars())
                {
                    CreateFictitiousBarOnPlane(fictitiousBar, planeQuaternion, elementNameIsShown);
                }
            }

            // The intersecting bars are drawn first and the layer is registered afterwards. It is
            // registered only if at least one bar was drawn, which is why the return value is
            // used. Both buttons use the same position and icon.
            if (PrintIntersectingBars(drawBarsIntersectingPlane, elementNameIsShown))
            {
                var position = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
                var elementTypeName = elementTypesLanguage.IntersectingBars.UppercaseFirst();

                canvas.Layer.Name(elementTypeName)
                    .HideInLayers()
                    .Build();

                canvas.AddHideLayerButton()
                    .RelativeToCanvas(position.GetX(), position.GetY())
                    .Width(20)
                    .Height(13)
                    .VerticalAlignment(VerticalAlignment.Top)
                    .SetBuildReference("LeftSidePanel")
                    .Icon(pdfIcons.BeamIcon.GetNameReference())
                    .Description(elementTypeName)
                    .AddToLayer(elementTypeName)
                    .Build();
            }

            return canvas;
        }

        /// <summary>
        /// Checks it there where any bars intersectin the plane and draws them if there are any.
        /// </summary>
        /// <param name="drawBarsIntersectingPlane">Wether or not the bars are drawn.</param>
        /// <param name="elementNameIsShown">Wether or not the element name is shown next to the drawing.</param>
        /// <returns>Returns true if the any bars have been printed to the canvas. Otherwize returns false.</returns>
        private bool PrintIntersectingBars(bool drawBarsIntersectingPlane, bool elementNameIsShown)
        {
            var hasIntersectingBars = false;
            if (drawBarsIntersectingPlane)
            {
                // Each intersecting bar is placed at the point where it meets the plane. The plane
                // quaternion is fetched again for each bar.
                foreach (var intersectingBar in buildingSelector.Bars().GetBarsIntersectingSetPlane())
                {
                    hasIntersectingBars = true;
                    CreateIntersectingBar(intersectingBar,
                        buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(intersectingBar),
                        buildingSelector.Location.Get.Quaternion(), elementNameIsShown);
                }

                foreach (var intersectingFictionousBar in buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane())
                {
                    hasIntersectingBars = true;
                    CreateIntersectingFictitiousBar(intersectingFictionousBar,
                        buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(intersectingFictionousBar),
                        elementNameIsShown);
                }
            }

            return hasIntersectingBars;
        }

        /// <summary>
        /// Takes a bar element and creates it on the correct plane
        /// </summary>
        /// <param name="bar">The bar to be created</param>
        /// <param name="planeQuaternion">The quaterion of the plane</param>
        /// <param name="elementNameIsShown">Wether or not the element name is shown next to the drawing.</param>
        private void CreateBarOnPlane(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion,
            bool elementNameIsShown)
        {
            // A bar can have several visible sections, one per material. The name label is printed
            // only once, at the first section.
            var nameIsPrinted = false;
            foreach (var section in barService.GetVisibleBarContours(bar, planeQuaternion))
            {
                var color = unitOfWork.MaterialRepository.Get(section.material).MaterialType.Color();
                var path = canvas.AddShape();
                var newContour = section.GetContour().Scale(10);
                PdfCanvasGeometry.CreateContour(path, newContour);
                var elementTypeName = elementTypesLanguage.Beams.UppercaseFirst();
                // All section paths share the bar's name as their group name. This lets one
                // tooltip be added to the whole group after the loop, so bar names must be unique.
                path.SetGroupName(bar.Element.Name);

                if (elementNameIsShown && !nameIsPrinted)
                {
                    // The label is placed at the midpoint between the start of the first edge and
                    // the end of the third edge. For a rectangle these are opposite corners, so
                    // the label sits at its centre. For example, (0,0) and (40,10) give (20,5).
                    // The contour needs at least three edges.
                    var centerSideBothSides = newContour.Edges.First().GetStartPoint2D().DeepCopy()
                        .Add(newContour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);

                    canvas.AddText().RelativeToCanvas(centerSideBothSides.X, centerSideBothSides.Y)
                        .Append(bar.Element.Name)
                        .FontSize(8)
                        .AddToLayer(elementTypeName)
                        .Build();

                    nameIsPrinted = true;
                }

                path.Set()
                    .Fill(color)
                    .Stroke(Color.Black)
                    .AddToLayer(elementTypeName)
                    .Build();
            }

            // The tooltip is added once per bar, after all of its section paths have joined the
            // group.
            canvas.GetGroup(bar.Element.Name).Action.ToolTip()
                .Add(pdfBarInformation.ToolTip(bar, buildingSelector.Loads.Get.LoadCombination()))
                .Build();
        }

        /// <summary>
        /// Takes a fictional bar and creates it on the plane.
        /// </summary>
        /// <param name="fictitiousBar">The fictitious bar to be created.</param>
        /// <param name="planeQuaternion">The quaternion of the plane</param>
        /// <param name="elementNameIsShown">Wether or not the element name is shown next to the drawing.</param>
        private void CreateFictitiousBarOnPlane(IElementDefinition<IFictitiousBarMark> fictitiousBar,
            Quaternion planeQuaternion, bool elementNameIsShown)
        {
            var contour = barService.GetFictitiousBarContour(fictitiousBar, planeQuaternion).Scale(10);
            var path = canvas.AddShape();
            var elementTypeName = elementTypesLanguage.FictitiousBar.UppercaseFirst();
            if (elementNameIsShown)
            {
                // The label position is worked out from the scaled contour, so it is in canvas
                // units and has the same three-edge requirement as for real bars.
                var centerSideBothSides = contour.Edges.First().GetStartPoint2D().DeepCopy()
                    .Add(contour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);

                canvas.AddText().RelativeToCanvas(centerSideBothSides.X, centerSideBothSides.Y)
                    .Append(fictitiousBar.Element.Name)
                    .FontSize(8)
                    .AddToLayer(elementTypeName)
                    .Build();
            }

            PdfCanvasGeometry.CreateContour(path, contour);

            // These shapes are drawn on the fictitious-bar layer, which no hide button is created
            // for.
            path.Action.ToolTip(fictitiousBar.Mark.Name)
                .Set()
                .Fill(Color.AquaMarine)
                .AddToLayer(elementTypeName)
                .Build();
        }

        /// <summary>
        /// Takes a bar that intersects the plane and creates its intersection on the plane.
        /// </summary>
        /// <param name="intersectionPoint2D">The point where the bar intersects the plane.</param>
        /// <param name="bar">The bar that intersects the plane.</param>
        /// <param name="quaternion">The quaternion of the plane</param>
        /// <param name="elementNameIsShown">Wether or not the element name is shown next to the drawing.</param>
        private void CreateIntersectingBar(IElementDefinition<IBarMark> bar, Point2D intersectionPoint2D,
            Quaternion quaternion, bool elementNameIsShown)
        {
            // A bar's cross-section comes from its start section, and each material part of it is
            // drawn as its own path.
            var barSections = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.Mark.StartSection);
            var nameIsPrinted = false;
            foreach (var barSection in barSections)
            {
                var section = unitOfWork.SectionRepository.Get(barSection.SectionGuid);
                var color = unitOfWork.MaterialRepository.Get(barSection.MaterialGuid).MaterialType.Color();
                // The section is turned from the bar's own orientation into the plane's
                // orientation, using the bar's first physical alignment.
                var rotatedSection = barService.GetRotatedBarIntersectingPlaneSection(section.Guid,
                    bar.Mark.PhysicalAlignment.First(), bar.Element.Quaternion, quaternion);
                var path = canvas.AddShape();
                // The rotated section is shifted to the intersection point and then scaled by 10
                // inside Geometry. Because Scale works in place, rotatedSection.Geometry is
                // already moved and scaled when the label position is read below.
                PdfCanvasGeometry.Geometry(path,
                    rotatedSection.Geometry.Add(intersectionPoint2D), color);
                path.SetGroupName(bar.Element.Name);
                path.Set()
                    .AddToLayer(elementTypesLanguage.IntersectingBars.UppercaseFirst())
                    .Build();

                if (elementNameIsShown && !nameIsPrinted)
                {
                    // The label goes at the largest X and smallest Y of the section, which is its
                    // lower-right corner.
                    var maxX = rotatedSection.Geometry.GetMaximumSizesXY().X;
                    var minY = rotatedSection.Geometry.GetMinimumSizesXY().Y;
                    var point = new Point2D(maxX, minY);

                    canvas.AddText().RelativeToCanvas(point.X, point.Y)
                        .Append(bar.Element.Name)
                        .FontSize(8)
                        .AddToLayer(elementTypesLanguage.IntersectingBars.UppercaseFirst())
                        .Build();

                    nameIsPrinted = true;
                }
            }

            canvas.GetGroup(bar.Element.Name).Action.ToolTip()
                .Add(pdfBarInformation
                    .ToolTip(bar, buildingSelector.Loads.Get.LoadCombination()))
                .Build();
        }

        /// <summary>
        /// Takes a bar that intersects the plane and creates its intersection on the plane.
        /// </summary>
        /// <param name="fictitiousBar">The fictitious bar that intersects the plane.</param>
        /// <param name="intersectionPoint2D">The point where the bar intersects the plane.</param>
        /// <param name="elementNameIsShown">Wether or not the element name is shown next to the drawing.</param>
        private void CreateIntersectingFictitiousBar(IElementDefinition<IFictitiousBarMark> fictitiousBar,
            Point2D intersectionPoint2D, bool elementNameIsShown)
        {
            var fictionalBarSection = fictitiousBar.Mark.ConvertPropertiesToSection();
            var path = canvas.AddShape();
            // The section is moved to the intersection point and scaled inside Geometry. Its
            // lower-right corner is then read from that same moved and scaled geometry.
            PdfCanvasGeometry.Geometry(path,
                fictionalBarSection.Geometry.Add(intersectionPoint2D), Color.Khaki);

            if (elementNameIsShown)
            {
                var bottomRightCorner = fictionalBarSection.Geometry.GetRightBottomCorner();
                canvas.AddText().RelativeToCanvas(bottomRightCorner.X, bottomRightCorner.Y)
                    .Append(fictitiousBar.Element.Name)
                    .FontSize(8)
                    .AddToLayer(elementTypesLanguage.IntersectingBars.UppercaseFirst())
                    .Build();
            }

            // The fill is set again on the path that Geometry has already built with Khaki.
            path.Action.ToolTip(fictitiousBar.Mark.Name)
                .Set()
                .Fill(Color.AquaMarine)
                .AddToLayer(elementTypesLanguage.IntersectingBars.UppercaseFirst())
                .Build();
        }
    }
}
