/*
 * Draws the load layers of one shell element onto the current PDF canvas, then writes one set of
 * load tables for each printed load combination, and returns the vertical space used. Build
 * records where the canvas's lower-left corner sits on the page and the starting cursor height. It
 * then builds the force-value layer and the point-load and line-load drawings, and builds the
 * canvas. AddTables restarts the cursor at that recorded height for every combination and keeps
 * the lowest point reached. The result is the larger of the canvas height and the drop the tables
 * caused.
 */
using System;
using System.Linq;
using Common.Geometry;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Layers.Force;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Tables.Loads;
using FluentPDF.Common;

namespace PrefabPrint.Print.SingleElement.Shell.Loads
{
    public class AddAllElementLoads
    {
        private readonly IBuildingSelector buildingSelector;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfCanvasLineLoads pdfCanvasLineLoads;
        private readonly PdfCanvasPointLoads pdfCanvasPointLoads;
        private readonly PdfLoadTables pdfLoadTables;
        private readonly LayerForceValuesCanvasBuilder layerForceValuesCanvasBuilder;
        /// <summary>
        /// Page cursor height captured at the start of Build; every combination's tables restart
        /// from it.
        /// </summary>
        private double yStartCursorPosition;
        /// <summary>
        /// Set by Build, so GetLowerLeftCornerCanvasPoint only gives a meaningful value after Build
        /// has run.
        /// </summary>
        private Point2D lowerLeftCornerCanvas;

        public AddAllElementLoads(IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService,
            IPdfBuilder pdfBuilder, PdfCanvasLineLoads pdfCanvasLineLoads, PdfCanvasPointLoads pdfCanvasPointLoads, PdfLoadTables pdfLoadTables,
            LayerForceValuesCanvasBuilder layerForceValuesCanvasBuilder)
        {
            this.buildingSelector = buildingSelector;
            this.loadCombinationService = loadCombinationService;
            this.pdfBuilder = pdfBuilder;
            this.pdfCanvasLineLoads = pdfCanvasLineLoads;
            this.pdfCanvasPointLoads = pdfCanvasPointLoads;
            this.pdfLoadTables = pdfLoadTables;
            this.layerForceValuesCanvasBuilder = layerForceValuesCanvasBuilder;
        }

        public double Build()
        {
            // Captured before any drawing, so the tables, which are written after the canvas is
            // built, can be placed relative to the canvas.
            lowerLeftCornerCanvas = GetLowerLeftCornerCanvas();
            yStartCursorPosition = pdfBuilder.Get.YCursorPositionPage();

            layerForceValuesCanvasBuilder.Build();

            pdfCanvasPointLoads.AllLoadCombinations();
            pdfCanvasLineLoads.AllLoadCombinations();

            // The canvas height is read before the build call and competes with the table height
            // in the final result.
            var heightBeforeBuild =  pdfBuilder.ContinueCanvas().GetCurrentCanvasSize(true).GetY();
            pdfBuilder.ContinueCanvas().BuildDoNotRelease();

            double yEndCursorPositionOfElementDependOnTables = AddTables();
            // Example: start 700, lowest table cursor 400 gives 300; with a canvas height of 250,
            // Build returns 300.
            return Math.Max(heightBeforeBuild, yStartCursorPosition - yEndCursorPositionOfElementDependOnTables);
        }

        private double AddTables()
        {
            // With no load combinations this stays at positive infinity, so Build computes start
            // minus infinity and Math.Max falls back to the canvas height.
            var min = Double.PositiveInfinity;
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint();

            foreach (var loadCombination in loadCombinations)
            {
                // Tables for each combination start from the same height rather than below the
                // previous set, so only the lowest cursor matters.
                pdfBuilder.Set.CursorPositionPage(0.0, yStartCursorPosition);

                // ReSetting bounding box so that only elements for a single load combination only.
                buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);
                pdfLoadTables.CreateTables(lowerLeftCornerCanvas, false, loadCombination.Guid.ToString());
                min = Math.Min(pdfBuilder.Get.YCursorPositionPage(), min);
            }

            return min;
        }

        public Point2D GetLowerLeftCornerCanvasPoint()
        {
            return lowerLeftCornerCanvas;
        }

        private Point2D GetLowerLeftCornerCanvas()
        {
            // The corner comes in canvas coordinates and is converted to page coordinates before
            // being stored as a Point2D.
            PdfPoint pCanvas = pdfBuilder.ContinueCanvas().LeftLowerCorner(true);
            PdfPoint pPdf = pdfBuilder.ContinueCanvas().GetCurrentPageLocationOfPointOnCanvas(pCanvas.GetX(), pCanvas.GetY());

            return new Point2D(pPdf.GetX(), pPdf.GetY());
        }
    }
}
