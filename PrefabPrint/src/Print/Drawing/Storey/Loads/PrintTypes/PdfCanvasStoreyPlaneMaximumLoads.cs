/*
 * Draws the storey plan page of maximum values per load combination type. It places layer buttons
 * for MaximumValueLoadCombinationTypesOnPage, then draws maximum rebar anchorage forces, maximum
 * shell edge line loads and beam forces. Unlike the per-combination pages, the drawing steps take
 * no page mode, and the line-load results take the place of normal reactions.
 */
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Print.StoreyFloorPlan;

namespace PrefabPrint.Print.Drawing.Storey.Loads.PrintTypes
{
    public class PdfCanvasStoreyPlaneMaximumLoads
    {
        private readonly PdfLayerButtons pdfLayerButtons;
        private readonly PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces;
        private readonly PdfStoreyCanvasMaximumLineResults pdfStoreyCanvasMaximumLineResults;
        private readonly PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults;

        public PdfCanvasStoreyPlaneMaximumLoads(PdfLayerButtons pdfLayerButtons, PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces, PdfStoreyCanvasMaximumLineResults pdfStoreyCanvasMaximumLineResults, PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults)
        {
            this.pdfLayerButtons = pdfLayerButtons;
            this.pdfStoreyCanvasMaximumRebarAnchorageForces = pdfStoreyCanvasMaximumRebarAnchorageForces;
            this.pdfStoreyCanvasMaximumLineResults = pdfStoreyCanvasMaximumLineResults;
            this.pdfStoreyCanvasMaximumBarResults = pdfStoreyCanvasMaximumBarResults;
        }

        public void Draw(Common.Geometry.Point2D rightSideButtonsLocation)
        {
            // Buttons come first, and they are the only step told the page mode.
            pdfLayerButtons.AddLayerButtons(rightSideButtonsLocation, StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage);
            pdfStoreyCanvasMaximumRebarAnchorageForces.CreateRebarAnchorages();
            // Draws the top and bottom edge line loads for each load combination type set to
            // print.
            pdfStoreyCanvasMaximumLineResults.DrawMaximumForces();
            pdfStoreyCanvasMaximumBarResults.CreateBeamForces();
        }
    }
}
