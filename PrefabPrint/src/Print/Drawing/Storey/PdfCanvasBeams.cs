/*
 * Draws the storey plan's beams, columns and fictitious bars on the PDF canvas, with a toggleable
 * layer and a side-panel button. Create takes a canvas and stores the settings. It then filters
 * the bars whose left vector is horizontal, builds the layers through AddLayer when any qualify,
 * and draws each bar. Real bars get contours coloured by material, a name label and a grouped
 * tooltip. Fictitious bars get a yellow contour with a name tooltip. Layer names set in AddLayer
 * are reused by both draw methods, with a "T" prefix for labels and a suffix for non-stabilizing
 * elements.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.Canvas.Shape;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Material;
using Domain.Services.Bar;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Element;
using PrefabPrint.Print.ElementInformation;

namespace PrefabPrint.Print.Drawing.Storey
{
    public class PdfCanvasBeams
    {
        private readonly IBuildingSelector buildingSelector;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly IBarService barService;
        private readonly PdfBarInformation pdfBarInformation;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;

        private readonly IUnitOfWork unitOfWork;

        protected ICanvasBuilderFacade Canvas;
        /// <summary>
        /// Set by AddLayer and read by both draw methods; it stays null until AddLayer runs.
        /// </summary>
        private string layerName;
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        /// <summary>
        /// When true, elements not marked stabilizing go to a separate layer whose name ends in
        /// NonStabilizingElement.
        /// </summary>
        protected bool IsolateStabilizingElements;

        public PdfCanvasBeams(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            IBarService barService,
            PdfIcons pdfIcons, PdfBarInformation pdfBarInformation, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.barService = barService;
            this.pdfIcons = pdfIcons;
            this.pdfBarInformation = pdfBarInformation;
            this.unitOfWork = unitOfWork;
        }

        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines, bool isolateStabilizingElements)
        {
            Canvas = pdfBuilder.ContinueCanvas();
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            IsolateStabilizingElements = isolateStabilizingElements;

            // Columns are merged into the same list, so they are filtered and drawn exactly like
            // beams.
            var beams = buildingSelector.Bars().GetBeams().ToList();
            beams.AddRange(buildingSelector.Bars().GetColumns());

            // Keeps bars whose left vector has a Z component within 1e-4 of zero; a left vector of
            // (0, 1, 0) passes, (0, 0.5, 0.87) does not.
            var barsInPlane = beams.Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4))
                .ToList();
            var fictitiousBarsInPlane = buildingSelector.Bars().GetAllFictitiousBars()
                .Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4)).ToList();

            var visibleBars = beams.Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4))
                .ToList();
            var visibleFictitiousBars = buildingSelector.Bars().GetAllFictitiousBars()
                .Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4)).ToList();

            // AddLayer must come before the draw loops because they read layerName; it is skipped
            // when no bar passes the same filter the loops use.
            if (visibleBars.Any() || visibleFictitiousBars.Any())
                AddLayer();

            foreach (var bar in barsInPlane)
                AddBarToCanvas(bar);
            foreach (var fictitiousBar in fictitiousBarsInPlane)
                AddFictiousBarToCanvas(fictitiousBar);
        }

        private void AddBarToCanvas(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarMark> bar)
        {
            var barCanvas = pdfBuilder.ContinueCanvas();

            var areaLabelWasAdded = false;

            // A deep copy of the location quaternion is handed to the bar service instead of the
            // selector's own instance.
            var planeParameter = buildingSelector.Location.Get.Quaternion().DeepCopy();

            foreach (var contourWithMaterial in barService.GetVisibleBarContours(bar, planeParameter))
            {
                var color = PdfMaterial.Color(unitOfWork.MaterialRepository.Get(contourWithMaterial.material)
                    .MaterialType);
                var barPath = barCanvas.AddShape();

                var contour = contourWithMaterial.GetContour().Scale(10);
                PdfCanvasGeometry.CreateContour(barPath, contour);

                // With isolation on, a non-stabilizing bar goes to the suffixed layer, whose
                // membership also needs NonStabilizingElement to be on.
                var layerNameToUse = IsolateStabilizingElements && !bar.Element.IsStabilizingElement
                    ? layerName + "NonStabilizingElement"
                    : layerName;

                // Every contour of the bar joins a group named after the element; the tooltip
                // after the loop attaches to that group.
                barPath.SetGroupName(bar.Element.Name);

                // Only the first contour gets a label, so a bar made of several material contours
                // is named once.
                if (!areaLabelWasAdded)
                {
                    // Label sits midway between the first edge's start and the third edge's end,
                    // in the contour scaled by 10. For edges (0,0)-(40,0)-(40,3)-(0,3) that is
                    // (0,1.5). Fewer than three edges makes the index throw.
                    var pointOnContour = contour.Edges.First().GetStartPoint2D().DeepCopy()
                        .Add(contour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);
                    barCanvas.AddText().RelativeToCanvas(pointOnContour.X, pointOnContour.Y).Append(bar.Element.Name)
                        .FontSize(8)
                        .AddToLayer("T" + layerNameToUse).Build();
                    areaLabelWasAdded = true;
                }

                barPath.Set().Fill(color).Stroke(Color.White)
                    .AddToLayer(layerNameToUse).Build();
            }

            barCanvas.GetGroup(bar.Element.Name).Action.ToolTip()
                .Add(pdfBarInformation.ToolTip(bar, buildingSelector.Loads.Get.LoadCombination())).Build();
        }

        private void AddFictiousBarToCanvas(Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Fictitious.IFictitiousBarMark> elementDefinition)
        {
            var barPath = Canvas.AddShape();
            var fictitiousBarDimensionWithRadius = barService
                .GetFictitiousBarContour(elementDefinition, buildingSelector.Location.Get.Quaternion()).Scale(10);

            PdfCanvasGeometry.CreateContour(barPath, fictitiousBarDimensionWithRadius);
            var layerNameToUse = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement
                ? layerName + "NonStabilizingElement"
                : layerName;
            // Fictitious bars use a fixed dark yellow fill and a tooltip with the mark name,
            // instead of a material colour and a grouped tooltip.
            barPath.Action.ToolTip(elementDefinition.Mark.Name, Fonts.Regular).Set().Fill(Color.DarkYellow)
                .AddToLayer(layerNameToUse).Build();

            // Uses the same first-start, third-end midpoint as AddBarToCanvas, so the contour also
            // needs at least three edges.
            var upperLeftPoint = fictitiousBarDimensionWithRadius.Edges.First().GetStartPoint2D().DeepCopy()
                .Add(fictitiousBarDimensionWithRadius.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);
            Canvas.AddText().RelativeToCanvas(upperLeftPoint.X, upperLeftPoint.Y).Append(elementDefinition.Element.Name)
                .FontSize(8).AddToLayer("T" + layerNameToUse).Build();
        }
        
        private void AddLayer()
        {
            var layerLabel = elementTypesLanguage.Beams.UppercaseFirst();
            layerName = ElementType.AllBeams.ToString();
            Canvas.Layer.Name(layerName).HideInLayers().Build();
            // The maximum line load size is set to 10 only while the button is built and reset
            // afterwards; the minimum point force size is not reset here.
            pdfBuilder.Settings.Sizes.SetMaximumLineLoadSize(10).SetMinimumPointForceSize(4);
            var leftLowerCorner = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            Canvas.AddHideLayerButton().RelativeToCanvas(leftLowerCorner.GetX(), leftLowerCorner.GetY())
                .Width(10).Height(13).VerticalAlignment(VerticalAlignment.Middle)
                .SetBuildReference("LeftSidePanel").Icon(pdfIcons.BeamIcon.GetNameReference()).Description(layerLabel)
                .AddToLayer(layerName).Build();
            pdfBuilder.Settings.Sizes.SetLineLoadDefaultSize();
            // Under the PDF AllOn policy, labels show only while both the beam layer and Tags are
            // on.
            Canvas.Layer.AddLayerMembership().Name("T" + layerName).AllOn().AddLayer(layerName).AddLayer("Tags").Build();

            // The extra memberships also require NonStabilizingElement, so hiding it hides
            // non-stabilizing bars and their labels.
            if (IsolateStabilizingElements)
            {
                var layerNameNonStabilizingElements = layerName + "NonStabilizingElement";
                Canvas.Layer.AddLayerMembership().Name(layerNameNonStabilizingElements).AllOn().AddLayer(layerName)
                    .AddLayer("NonStabilizingElement").Build();
                Canvas.Layer.AddLayerMembership().Name("T" + layerNameNonStabilizingElements).AllOn().AddLayer(layerName).AddLayer("Tags")
                    .AddLayer("NonStabilizingElement").Build();
            }
        }
    }
}
