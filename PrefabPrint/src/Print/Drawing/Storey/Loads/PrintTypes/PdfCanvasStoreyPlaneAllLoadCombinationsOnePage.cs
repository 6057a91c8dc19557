/*
 * Draws the storey plan page that shows all load combinations on one page. It places the layer
 * buttons first, then draws rebar anchorage forces, normal reactions and beam forces. Each step
 * receives the same AllLoadCombinationOnPage value, so the buttons and all three drawings work in
 * one page mode.
 */
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Print.StoreyFloorPlan;

namespace PrefabPrint.Print.Drawing.Storey.Loads.PrintTypes
{
    public class PdfCanvasStoreyPlaneAllLoadCombinationsOnePage
    {
        private readonly PdfLayerButtons pdfLayerButtons;
        private readonly PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces;
        private readonly PdfStoreyNormalReactions pdfStoreyNormalReactions;
        private readonly PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults;
        /// <summary>
        /// The one value shared by every call in Draw, so all four steps target the same page mode.
        /// </summary>
        private const StoreyFloorPlanEnum ResultType = StoreyFloorPlanEnum.AllLoadCombinationOnPage;
        public PdfCanvasStoreyPlaneAllLoadCombinationsOnePage(PdfLayerButtons pdfLayerButtons, PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces, PdfStoreyNormalReactions pdfStoreyNormalReactions, PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults)
        {
            this.pdfLayerButtons = pdfLayerButtons;
            this.pdfStoreyCanvasMaximumRebarAnchorageForces = pdfStoreyCanvasMaximumRebarAnchorageForces;
            this.pdfStoreyNormalReactions = pdfStoreyNormalReactions;
            this.pdfStoreyCanvasMaximumBarResults = pdfStoreyCanvasMaximumBarResults;
        }

        public void Draw(Common.Geometry.Point2D rightSideButtonsLocation)
        {
            // Buttons are placed at the given point before any result is drawn. Shell edge line
            // loads are not drawn on this page.
            pdfLayerButtons.AddLayerButtons(rightSideButtonsLocation, ResultType);
            pdfStoreyCanvasMaximumRebarAnchorageForces.CreateRebarAnchoragesAllLoadCombinations(ResultType);
            pdfStoreyNormalReactions.Create(ResultType);
            pdfStoreyCanvasMaximumBarResults.CreateBeamForcesAllLoadCombinations(ResultType);
        }
    }
}
