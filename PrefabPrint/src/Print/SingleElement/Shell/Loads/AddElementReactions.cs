/*
 * Prints the reaction results for a single shell element. First it builds one canvas holding the
 * element drawing and the result overlays for all load combinations. It then makes reaction and
 * anchorage tables for each combination that is to be printed. The selector passed in supplies
 * both the geometry and the active load combination, and this code changes that combination as it
 * loops.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.Language.Printing;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.Common;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Drawing.Object.Load.Point;
using PrefabPrint.Print.Tables.Anchorage.PointLoads;
using PrefabPrint.Print.Tables.EdgeConnections;

namespace PrefabPrint.Print.SingleElement.Shell.Loads
{
  public class AddElementReactions
  {
    private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
    private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
    private readonly IPdfBuilder pdfBuilder;
    private readonly ILoadCombinationService loadCombinationService;
    private readonly PdfSingleElement pdfSingleElement;
    private readonly PdfCanvasDimensionResults pdfCanvasDimensionResults;
    private readonly PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces;
    private readonly PdfReactionTables pdfReactionTables;
    private readonly PdfAnchorageTable pdfAnchorageTable;
    private readonly PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults;
    private readonly PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults;

    public AddElementReactions(
      IPdfBuilder pdfBuilder,
      ILoadCombinationService loadCombinationService,
      PdfSingleElement pdfSingleElement,
      PdfCanvasDimensionResults pdfCanvasDimensionResults,
      PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces,
      PdfReactionTables pdfReactionTables,
      PdfAnchorageTable pdfAnchorageTable,
      PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults,
      PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults)
    {
      this.pdfBuilder = pdfBuilder;
      this.loadCombinationService = loadCombinationService;
      this.pdfSingleElement = pdfSingleElement;
      this.pdfCanvasDimensionResults = pdfCanvasDimensionResults;
      this.pdfCanvasRebarAnchorageForces = pdfCanvasRebarAnchorageForces;
      this.pdfReactionTables = pdfReactionTables;
      this.pdfAnchorageTable = pdfAnchorageTable;
      this.pdfCanvasIntersectingBarResults = pdfCanvasIntersectingBarResults;
      this.pdfCanvasBarOnPlaneResults = pdfCanvasBarOnPlaneResults;
    }

    public void Print(IBuildingSelector buildingSelector, Point2D lowerLeftCornerCanvasPoint)
    {
      // The current vertical page position is saved so that each combination's tables can start
      // from it.
      double yCursorPositionPage = this.pdfBuilder.Get.YCursorPositionPage();
      // The layers title is placed from the bounding box without anchorage: the maximum is scaled
      // by 10 and shifted 50 to the right. For example, (12, 6) gives (170, 60).
      Point2D layersTitlePosition = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MaximumPoint.DeepCopy();
      layersTitlePosition = layersTitlePosition.Scale(10.0).Add(new Point2D(50.0, 0.0));
      this.pdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(layersTitlePosition.X, layersTitlePosition.Y).Append(this.printingLanguage.Layers.UppercaseFirst()).SetBuildReference("LeftSidePanel").FontSize(16.0).Build();
      // Only the first FEM mark of the shells is printed. LINQ First throws when there are none.
      this.pdfSingleElement.Print(buildingSelector.Shells().GetFEMMarks().First<Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>>());
      this.pdfCanvasDimensionResults.AllLoadCombinations();
      this.pdfCanvasRebarAnchorageForces.AllLoadCombinations();
      this.pdfCanvasIntersectingBarResults.AllLoadCombinations();
      this.pdfCanvasBarOnPlaneResults.CreateBarOnPlaneReactions();
      // The canvas is built once, with every combination's overlays, before any table is added.
      this.pdfBuilder.ContinueCanvas().BuildDoNotRelease();
      foreach (Domain.Models.Dimension.LoadCombination.ILoadCombination calculatedToPrint in this.loadCombinationService.GetAllCalculatedToPrint())
      {
        // Resetting the cursor to x 0 and the saved y puts every combination's tables at the same
        // starting position.
        this.pdfBuilder.Set.CursorPositionPage(0.0, yCursorPositionPage);
        // The tables read the active combination from the selector, so it must be set before they
        // are created.
        buildingSelector.Loads.Set.LoadCombination(calculatedToPrint.Guid);
        // Table references combine the combination Guid, "Reactions" and the language text. For
        // example, Guid g gives "gReactionsShear loads" if the shear-load text is "shear loads".
        this.pdfReactionTables.Create(lowerLeftCornerCanvasPoint, string.Format("{0}Reactions{1}", calculatedToPrint.Guid, this.mechanicsLanguage.ShearLoads.UppercaseFirst()), string.Format("{0}Reactions{1}", calculatedToPrint.Guid, this.mechanicsLanguage.LineLoads.UppercaseFirst()));
        this.pdfAnchorageTable.Create(lowerLeftCornerCanvasPoint, string.Format("{0}{1}Forces", calculatedToPrint.Guid, this.printingLanguage.Anchorage));
      }
    }
  }
}
