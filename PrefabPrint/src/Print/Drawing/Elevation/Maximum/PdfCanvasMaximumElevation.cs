/*
 * Draws one storey plane's elevation into the PDF by continuing the builder's current canvas and
 * calling a fixed sequence of drawing collaborators. CreateStoreyCanvas opens a canvas shifted
 * right to leave room for the largest load symbol. CreatePlane stores the building selector and
 * visibility flags in fields, places a right-panel anchor shape and a "Layers" header, then runs
 * each drawer in order. The private helpers read visibleObjectsInPrint and Canvas, so they only
 * work after CreatePlane has set both. The header is built under the reference "LeftSidePanel",
 * which the storey and dimension-line buttons later look up, so it must exist before those helpers
 * run.
 */
using System;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using Ninject;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Common.Language.Mechanics;
using Domain.Language.Printing;
using Domain.UnitOfWork;
using PrefabPrint.Print.Drawing.Elevation.Maximum.LineResults;
using PrefabPrint.Print.Drawing.Elevation.Maximum.Rebars;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Layers.Force;
using PrefabPrint.Print.Drawing.Object;

namespace PrefabPrint.Print.Drawing.Elevation.Maximum
{
    public class PdfCanvasMaximumElevation 
    {
        private readonly IPdfBuilder                                  pdfBuilder;
        private readonly PdfCanvasMaximumElevationRightSideLayers     pdfCanvasMaximumElevationRightSideLayers;
        private readonly PdfCanvasMaximumElevationLineResults         pdfCanvasMaximumElevationLineResults;
        private readonly PdfCanvasMaximumRebarAnchorageForces         pdfCanvasMaximumRebarAnchorageForces;
        private readonly LayerForceTypeBuilder                        layerForceTypeBuilder;
        private readonly LayerForceValuesCanvasBuilder                layerForceValuesCanvasBuilder;
        private readonly PdfIcons                                     pdfIcons;
        private readonly PdfCanvasShells                              pdfCanvasShells;
        private readonly PdfCanvasGridLines                           pdfCanvasGridLines;
        private readonly PdfCanvasStoreyLabel                         pdfCanvasStoreyLabel;
        private readonly PdfCanvasDimensionLines                      pdfCanvasDimensionLines;
        private readonly PdfCanvasRebarAnchorageForces                pdfCanvasRebarAnchorageForces;
        private readonly PdfCanvasCoordinateSystem                    pdfCanvasCoordinateSystem;

        /// <summary>
        /// Text sources for headers and layer names; the same string is used both as a layer name
        /// and as the description of the button that toggles that layer.
        /// </summary>
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly PrintingLanguage     printingLanguage     = new PrintingLanguage();
        /// <summary>
        /// Reassigned on every CreatePlane call and read by the private helpers below; Canvas is
        /// likewise replaced with the builder's continued canvas on each call.
        /// </summary>
        private Domain.Services.Selector.IBuildingSelector buildingSelector;
        private ShowObjects visibleObjectsInPrint;
        protected ICanvasBuilderFacade Canvas;
        

        public PdfCanvasMaximumElevation(IPdfBuilder                              pdfBuilder,
                                         PdfCanvasMaximumElevationRightSideLayers pdfCanvasMaximumElevationRightSideLayers,
                                         PdfCanvasMaximumElevationLineResults pdfCanvasMaximumElevationLineResults,
                                         PdfCanvasMaximumRebarAnchorageForces pdfCanvasMaximumRebarAnchorageForces,
                                         LayerForceTypeBuilder                    layerForceTypeBuilder,
                                         LayerForceValuesCanvasBuilder            layerForceValuesCanvasBuilder,
                                         PdfIcons                                 pdfIcons,
                                         PdfCanvasShells pdfCanvasShells,
                                         PdfCanvasGridLines pdfCanvasGridLines,
                                         PdfCanvasStoreyLabel pdfCanvasStoreyLabel,
                                         PdfCanvasDimensionLines pdfCanvasDimensionLines,
                                         PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces,
                                         PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem) {

            this.pdfBuilder                                  = pdfBuilder;
            this.pdfCanvasMaximumElevationRightSideLayers    = pdfCanvasMaximumElevationRightSideLayers;
            this.pdfCanvasMaximumElevationLineResults        = pdfCanvasMaximumElevationLineResults;
            this.pdfCanvasMaximumRebarAnchorageForces        = pdfCanvasMaximumRebarAnchorageForces;
            this.layerForceTypeBuilder                       = layerForceTypeBuilder;
            this.layerForceValuesCanvasBuilder               = layerForceValuesCanvasBuilder;
            this.pdfIcons                                    = pdfIcons;
            this.pdfCanvasShells = pdfCanvasShells;
            this.pdfCanvasGridLines = pdfCanvasGridLines;
            this.pdfCanvasStoreyLabel = pdfCanvasStoreyLabel;
            this.pdfCanvasDimensionLines = pdfCanvasDimensionLines;
            this.pdfCanvasRebarAnchorageForces = pdfCanvasRebarAnchorageForces;
            this.pdfCanvasCoordinateSystem = pdfCanvasCoordinateSystem;
        }

        /// <summary>
        /// The x position is 225 (or 0 when offsetCanvas is false) plus the larger of the maximum
        /// line-load and point-force symbol sizes. For example, sizes 40 and 55 give HereAt(280),
        /// or HereAt(55) without the offset.
        /// </summary>
        public ICanvasBuilderFacade CreateStoreyCanvas(bool offsetCanvas = true) {
            double maximumLoadSymbolSize = Math.Max(pdfBuilder.Settings.Sizes.GetMaximumLineLoadSize(),
                                    pdfBuilder.Settings.Sizes.GetMaximumPointForceSize());

            double canvasOffsetX = 0;
            if (offsetCanvas) { canvasOffsetX = 225.0; }
            
            return pdfBuilder.Add
                             .Canvas()
                             .HereAt(canvasOffsetX + maximumLoadSymbolSize)
                             .LeftTop();
        }

        public ICanvasBuilderFacade CreatePlane(Domain.Services.Selector.IBuildingSelector buildingSelectorInput,
                                                ShowObjects showObjects)
        {
             
            // Drawing continues on whatever canvas the builder currently holds rather than
            // creating a new one.
            Canvas                        = pdfBuilder.ContinueCanvas();
 
            buildingSelector = buildingSelectorInput;
            visibleObjectsInPrint = showObjects;

            var pdfPageSize               = pdfBuilder.Get.GetPageSize();
            var leftLowerCorner = Canvas.LeftLowerCorner();

            // Available width is the page width minus the canvas's left x minus a 60 margin, e.g.
            // 842 - 100 - 60 = 682.
            var widthCanvas = pdfPageSize.GetX() - leftLowerCorner.GetX() - 60.0;

            // The header anchor is the top corner of the plane's 2D bounding box, scaled by 10 and
            // shifted by (80, 10), e.g. (30, 12) becomes (300, 120) and then (380, 130).
            var leftCanvasMiddleCorner = buildingSelector.Location.Get.BoundingBox2D()
                                                         .MaximumPoint
                                                         .Scale(10)
                                                         .Add(80,10);

            leftCanvasMiddleCorner.MaximumSize(new Point2D(widthCanvas, 0));
            leftCanvasMiddleCorner.MaximumSize(new Point2D(widthCanvas, 0));
            // The copy is shifted 60 to the right for the right-side panel, while the original
            // point still positions the header text below.
            var rightSidePanelXOffset = leftCanvasMiddleCorner.DeepCopy()
                                                              .Add(offsetX: 60);

            // An empty shape registered as "RightSidePanelButtons" marks where the right-side
            // panel begins; it is built before the right-side layers.
            pdfBuilder.ContinueCanvas()
                      .AddShape()
                      .MoveTo(rightSidePanelXOffset.X, rightSidePanelXOffset.Y)
                      .SetBuildReference("RightSidePanelButtons")
                      .Set()
                      .Build();


            layerForceTypeBuilder.Build();
            pdfCanvasMaximumElevationRightSideLayers.Build();

            // The header layer is hidden from the layer list and excluded from printing, so the
            // "Layers" heading appears only on screen.
            Canvas.Layer
                  .Name("LayerNameHeader")
                  .HideInLayers()
                  .DoNotPrintLayer()
                  .Build();

            // Each hide-layer button added later reads the lower-left corner of the object under
            // "LeftSidePanel" and registers itself under the same reference.
            Canvas.AddText()
                  .RelativeToCanvas(leftCanvasMiddleCorner.X, leftCanvasMiddleCorner.Y)
                  .Append(printingLanguage.Layers)
                  .FontSize(16)
                  .SetBuildReference("LeftSidePanel")
                  .VerticalAlignment(VerticalAlignment.Middle)
                  .AddToLayer("LayerNameHeader")
                  .Build();

            // Shells, grid lines, storeys, dimension lines and the coordinate system are each
            // skipped when their visibility flag is off. Force-value layers, maximum rebar
            // anchorages and line results are always drawn. Rebar anchorage forces are drawn only
            // when flagged.
            Shells();
            GridLines();
            Storeys();
            DimensionLines();
            CoordinateSystem();
            
            layerForceValuesCanvasBuilder.Build();
            pdfCanvasMaximumRebarAnchorageForces.CreateRebarAnchorages();
            pdfCanvasMaximumElevationLineResults.Create();
            RebarAnchorageForces();

            return Canvas;
        }

        /// <summary>
        /// Each helper below returns at once when its flag in visibleObjectsInPrint is false.
        /// </summary>
        private void CoordinateSystem() {

            if (!visibleObjectsInPrint.CoordinateSystem) { return; }
            pdfCanvasCoordinateSystem.Create();

        }
        private void RebarAnchorageForces() {
            if (!visibleObjectsInPrint.RebarAnchorageForcesIsDrawn) { return; }
            pdfCanvasRebarAnchorageForces.CreateRebarAnchorages();
            
        }

        private void Shells()
        {
            
            if (!visibleObjectsInPrint.ShellsIsDrawn) { return; }
            pdfCanvasShells.Create();
        }

        private void GridLines()
        {
            if (!visibleObjectsInPrint.GridLinesIsDrawn) { return; }
            pdfCanvasGridLines.DrawGridLines();
        }

        /// <summary>
        /// The storey layer is built whenever storeys are enabled. DrawStoreysOnPlane is always
        /// called, and its result only decides whether the 30 by 15 toggle button is added.
        /// </summary>
        private void Storeys()
        {
             
            if (!visibleObjectsInPrint.StoreysIsDrawn) { return; }

            // The language text is capitalised, and the result names both the layer and the button
            // description, so the button toggles that layer.
            string storeyLayerName = architectureLanguage.Storeys.UppercaseFirst();
            Canvas.Layer
                  .Name(storeyLayerName)
                  .HideInLayers()
                  .Build();

            if (pdfCanvasStoreyLabel.DrawStoreysOnPlane()) {
                var leftSidePanel = pdfBuilder.ContinueCanvas()
                                              .GetObjectPosition("LeftSidePanel")
                                              .LeftLowerCorner();

                Canvas.AddHideLayerButton()
                  .RelativeToCanvas(leftSidePanel.GetX(), leftSidePanel.GetY())
                  .Width(30)
                  .Height(15)
                  .VerticalAlignment(VerticalAlignment.Middle)
                  .SetBuildReference("LeftSidePanel")
                  .Icon(pdfIcons.StoreyIcon.GetNameReference())
                  .Description(storeyLayerName)
                  .AddToLayer(storeyLayerName)
                  .Build();
            }
        }

        /// <summary>
        /// Unlike Storeys, this always adds its 20 by 13 toggle button when the flag is set. The
        /// layer and button are built before pdfCanvasDimensionLines draws the lines.
        /// </summary>
        private void DimensionLines() {

            if (!visibleObjectsInPrint.DimensionLinesIsDrawn) { return; }
            string dimensionLineLayerName = printingLanguage.DimensionLines.UppercaseFirst();

            Canvas
                  .Layer
                  .Name(dimensionLineLayerName)
                  .HideInLayers()
                  .Build();

            // The button is placed relative to the lower-left corner of the object currently
            // registered as "LeftSidePanel".
            var leftSidePanel = pdfBuilder
                                .ContinueCanvas()
                                .GetObjectPosition("LeftSidePanel")
                                .LeftLowerCorner();

            Canvas
                  .AddHideLayerButton()
                  .RelativeToCanvas(leftSidePanel.GetX(), leftSidePanel.GetY())
                  .Width(20)
                  .Height(13)
                  .VerticalAlignment(VerticalAlignment.Middle)
                  .SetBuildReference("LeftSidePanel")
                  .Icon(pdfIcons.DimensionLineIcon.GetNameReference())
                  .Description(dimensionLineLayerName)
                  .AddToLayer(dimensionLineLayerName)
                  .Build();

            pdfCanvasDimensionLines.Create();

        }
    }
}
