/*
 * Lays out one storey plan page: a left "Layers" panel of hide-layer buttons, the structural
 * elements, dimension lines and, depending on the plan type, one load-result drawing. Draw runs
 * the steps in a fixed order. The panel title is tagged "LeftSidePanel", and the buttons are
 * placed from that object's position. One dimension-line collector is shared by the shells, beams,
 * columns and anchorages. They add points to it, and DimensionLines turns those points into drawn
 * lines at the end. The Canvas and ShowStoreyObjects fields are set at the start of Draw, and
 * every private step reads them.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.Printing;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using Domain.Services.Selector;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Drawing.Storey;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Print.Drawing.Storey.Loads.PrintTypes;
using PdfCanvasDimensionLines = PrefabPrint.Print.Drawing.Storey.PdfCanvasDimensionLines;

namespace PrefabPrint.Print.Drawing
{
  public class PdfCanvasStoreyPlane
  {
    private readonly IPdfBuilder pdfBuilder;
    private readonly Domain.Services.Selector.IBuildingSelector buildingSelector;
    private readonly PdfIcons pdfIcons;
    private readonly PdfCanvasStoreyPlaneMaximumLoads pdfCanvasStoreyPlaneMaximumLoads;
    private readonly PdfCanvasStoreyPlaneAllLoadCombinationsOnePage pdfCanvasStoreyPlaneAllLoadCombinationsOnePage;
    private readonly PdfCanvasStoreyPlanOneLoadCombinationOnPage pdfCanvasStoreyPlanOneLoadCombinationOnPage;
    private readonly PdfCanvasGridLines pdfCanvasGridLines;
    private readonly PdfCanvasStoreyShells pdfCanvasStoreyShells;
    private readonly PdfCanvasColumns pdfCanvasColumns;
    private readonly PdfCanvasBeams pdfCanvasBeams;
    private readonly PdfCanvasAnchorages pdfCanvasAnchorages;
    private readonly PdfCanvasDimensionLines pdfCanvasDimensionLines;
    private readonly PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem;
    protected ICanvasBuilderFacade Canvas;
    protected ShowStoreyObjects ShowStoreyObjects;
    private readonly TopBottomLayerButtons topBottomLayerButtons;
    private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
    private readonly DefaultLanguage language = new DefaultLanguage();
    private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
    private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

    public PdfCanvasStoreyPlane(
      IPdfBuilder pdfBuilder,
      Domain.Services.Selector.IBuildingSelector buildingSelector,
      PdfIcons pdfIcons,
      PdfCanvasStoreyPlaneMaximumLoads pdfCanvasStoreyPlaneMaximumLoads,
      PdfCanvasStoreyPlaneAllLoadCombinationsOnePage pdfCanvasStoreyPlaneAllLoadCombinationsOnePage,
      PdfCanvasStoreyPlanOneLoadCombinationOnPage pdfCanvasStoreyPlanOneLoadCombinationOnPage,
      PdfCanvasGridLines pdfCanvasGridLines,
      PdfCanvasStoreyShells pdfCanvasStoreyShells,
      PdfCanvasColumns pdfCanvasColumns,
      PdfCanvasBeams pdfCanvasBeams,
      PdfCanvasAnchorages pdfCanvasAnchorages,
      PdfCanvasDimensionLines pdfCanvasDimensionLines,
      PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem,
      TopBottomLayerButtons topBottomLayerButtons)
    {
      this.pdfBuilder = pdfBuilder;
      this.buildingSelector = buildingSelector;
      this.pdfIcons = pdfIcons;
      this.pdfCanvasStoreyPlaneMaximumLoads = pdfCanvasStoreyPlaneMaximumLoads;
      this.pdfCanvasStoreyPlaneAllLoadCombinationsOnePage = pdfCanvasStoreyPlaneAllLoadCombinationsOnePage;
      this.pdfCanvasStoreyPlanOneLoadCombinationOnPage = pdfCanvasStoreyPlanOneLoadCombinationOnPage;
      this.pdfCanvasGridLines = pdfCanvasGridLines;
      this.pdfCanvasStoreyShells = pdfCanvasStoreyShells;
      this.pdfCanvasColumns = pdfCanvasColumns;
      this.pdfCanvasBeams = pdfCanvasBeams;
      this.pdfCanvasAnchorages = pdfCanvasAnchorages;
      this.pdfCanvasDimensionLines = pdfCanvasDimensionLines;
      this.pdfCanvasCoordinateSystem = pdfCanvasCoordinateSystem;
      this.topBottomLayerButtons = topBottomLayerButtons;
    }

    /// <summary>
    /// The canvas is shifted right by whichever is larger, the maximum line-load size or the
    /// maximum point-force size. For example, sizes 25 and 40 give an offset of 40.
    /// </summary>
    public ICanvasBuilderFacade CreateCanvas(bool offsetCanvas = true)
    {
      double leftOffset = Math.Max(this.pdfBuilder.Settings.Sizes.GetMaximumLineLoadSize(), this.pdfBuilder.Settings.Sizes.GetMaximumPointForceSize());
      return this.pdfBuilder.Add.Canvas().HereAt(leftOffset).LeftTop();
    }

    public void Draw(
      PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum storeyFloorPlanEnum,
      ShowStoreyObjects showStoreyObjects)
    {
      // The collector keeps points between calls, so it is cleared first; otherwise points from
      // the previous plan would appear in this storey's dimension lines.
      this.pdfCanvasDimensionLines.Clear();
      this.ShowStoreyObjects = showStoreyObjects;
      this.Canvas = this.pdfBuilder.ContinueCanvas();
      PdfPoint pageSize = this.pdfBuilder.Get.GetPageSize();
      PdfPoint canvasLeftLowerCorner = this.Canvas.LeftLowerCorner();
      // Horizontal room left on the page to the right of the canvas origin, keeping a 60-unit
      // margin. For example, page width 842 with canvas left at 40 gives 742.
      double maximumPanelX = pageSize.GetX() - canvasLeftLowerCorner.GetX() - 60.0;
      // The location's bounding-box maximum is scaled by 10 to canvas units, then moved 50 to the
      // right. For example, a maximum of (20, 8) gives a title at (250, 80).
      Point2D layersTitlePosition = this.buildingSelector.Location.Get.BoundingBox2D().MaximumPoint.Scale(10.0).Add(50.0, 0.0);
      layersTitlePosition.MaximumSize(new Point2D(maximumPanelX, double.MinValue));
      // The "LeftSidePanel" reference on this text is what AddLayer and AddNormalLineLoadButtons
      // look up to place their buttons, so the title must be built before those steps run.
      this.pdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(layersTitlePosition.X, layersTitlePosition.Y).Append(this.printingLanguage.Layers).FontSize(16.0).SetBuildReference("LeftSidePanel").Build();
      // Same scaling as the title but 110 to the right, so (20, 8) gives (310, 80). Unlike the
      // title position, this one is not limited by maximumPanelX.
      Point2D rightSideButtonsLocation = this.buildingSelector.Location.Get.BoundingBox2D().MaximumPoint.Scale(10.0).Add(110.0, 0.0);
      if (storeyFloorPlanEnum != PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum.FloorPlan)
        this.topBottomLayerButtons.AddLayerButtons(rightSideButtonsLocation, storeyFloorPlanEnum);
      // The layers and buttons are created before any element is drawn. Later steps can then add
      // content to layers such as "DimensionLines" that already exist.
      this.AddLayer();
      this.Shells();
      this.CoordinateSystem();
      this.GridLines();
      this.HorizontalBeams();
      this.Columns();
      // This runs after shells, beams and columns have passed their points to the collector, and
      // before anchorages add theirs and DimensionLines draws them on this layer.
      this.pdfCanvasDimensionLines.SetLayer("DimensionLines").SetOffset(0.4);
      this.AddNormalLineLoadButtons(storeyFloorPlanEnum);
      this.Anchorages();
      this.DimensionLines();
      // A plain floor plan adds no load drawing. Any value not listed throws.
      switch (storeyFloorPlanEnum)
      {
        case PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum.OneLoadCombinationOnPage:
          this.pdfCanvasStoreyPlanOneLoadCombinationOnPage.Draw(rightSideButtonsLocation);
          break;
        case PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
          this.pdfCanvasStoreyPlaneMaximumLoads.Draw(rightSideButtonsLocation);
          break;
        case PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum.AllLoadCombinationOnPage:
          this.pdfCanvasStoreyPlaneAllLoadCombinationsOnePage.Draw(rightSideButtonsLocation);
          break;
        case PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum.FloorPlan:
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(storeyFloorPlanEnum), storeyFloorPlanEnum, null);
      }
    }

    /// <summary>
    /// Each of these step methods does nothing when its ShowStoreyObjects flag is off. The element
    /// steps pass in the shared dimension-line collector and the isolate flag.
    /// </summary>
    private void GridLines()
    {
      if (!this.ShowStoreyObjects.GridLinesIsDrawn)
        return;
      this.pdfCanvasGridLines.DrawGridLines();
    }

    private void Shells()
    {
      if (!this.ShowStoreyObjects.ShellsIsDrawn)
        return;
      this.pdfCanvasStoreyShells.Create(this.pdfCanvasDimensionLines, this.ShowStoreyObjects.StabilizingSystemIsolate);
    }

    private void Columns()
    {
      if (!this.ShowStoreyObjects.ColumnsIsDrawn)
        return;
      this.pdfCanvasColumns.Create(this.pdfCanvasDimensionLines, this.ShowStoreyObjects.StabilizingSystemIsolate);
    }

    private void HorizontalBeams()
    {
      if (!this.ShowStoreyObjects.BeamsIsDrawn)
        return;
      this.pdfCanvasBeams.Create(this.pdfCanvasDimensionLines, this.ShowStoreyObjects.StabilizingSystemIsolate);
    }

    private void Anchorages()
    {
      if (!this.ShowStoreyObjects.RebarAnchorageIsDrawn)
        return;
      this.pdfCanvasAnchorages.Create(this.pdfCanvasDimensionLines, this.ShowStoreyObjects.StabilizingSystemIsolate);
    }

    /// <summary>
    /// This must run after every element step, because it draws whatever points the collector holds
    /// at that moment.
    /// </summary>
    private void DimensionLines()
    {
      if (!this.ShowStoreyObjects.DimensionLinesIsDrawn)
        return;
      this.pdfCanvasDimensionLines.Create();
    }

    private void CoordinateSystem()
    {
      if (!this.ShowStoreyObjects.CoordinateSystem)
        return;
      this.pdfCanvasCoordinateSystem.Create();
    }

    private void AddLayer()
    {
      // The "Tags" layer is hidden both in the view and in the viewer's layer list, so it is off
      // until its button is used.
      this.Canvas.Layer.Name("Tags").HideInView().HideInLayers().Build();
      PdfPoint position1 = this.pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
      // The first button is placed at the lower-left corner of the "Layers" title. The label joins
      // the element word, with its first letter in upper case, to the names word.
      this.Canvas.AddHideLayerButton().RelativeToCanvas(position1.GetX(), position1.GetY()).Width(10.0).Height(13.0).VerticalAlignment(VerticalAlignment.Bottom).SetBuildReference("LeftSidePanel").Icon(this.pdfBuilder.Add.Images().FontAwesomeSolid().Tags().Build().Build()).Description(this.buildingElementsLanguage.Element.UppercaseFirst() + " " + this.language.Names).AddToLayer("Tags").Build();
      // This resets the line-load size after CreateCanvas has already used the maximum size to
      // compute its offset.
      this.pdfBuilder.Settings.Sizes.SetLineLoadDefaultSize();
      // Returning here also skips the non-stabilizing button, so that button appears only when
      // dimension lines are drawn and the stabilizing system is isolated.
      if (!this.ShowStoreyObjects.DimensionLinesIsDrawn)
        return;
      this.Canvas.Layer.Name("DimensionLines").HideInLayers().HideInView().Build();
      // The bounding box's minimum and maximum corners are added so the collected points include
      // the full extent of the location.
      this.pdfCanvasDimensionLines.AddPoint(this.buildingSelector.Location.Get.BoundingBox2D().MinimumPoint).AddPoint(this.buildingSelector.Location.Get.BoundingBox2D().MaximumPoint);
      // This button and the next are positioned from the last object added, not from the title.
      PdfPoint position2 = this.pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
      this.Canvas.AddHideLayerButton().RelativeToCanvas(position2.GetX(), position2.GetY()).Width(10.0).Height(13.0).VerticalAlignment(VerticalAlignment.Bottom).SetBuildReference("LeftSidePanel").Icon(this.pdfIcons.DimensionLineIcon.GetNameReference()).Description(this.printingLanguage.DimensionLines.UppercaseFirst()).AddToLayer("DimensionLines").Build();
      if (!this.ShowStoreyObjects.StabilizingSystemIsolate)
        return;
      // The position is read before the new layer is built, so it still refers to the last added
      // object.
      PdfPoint position3 = this.pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
      this.Canvas.Layer.Name("NonStabilizingElement").HideInLayers().Build();
      this.Canvas.AddHideLayerButton().RelativeToCanvas(position3.GetX(), position3.GetY()).Width(10.0).Height(13.0).VerticalAlignment(VerticalAlignment.Bottom).SetBuildReference("LeftSidePanel").Icon(this.pdfIcons.WallIcon.GetNameReference()).Description(this.printingLanguage.NonStabilizingElements).AddToLayer("NonStabilizingElement").Build();
    }

    private void AddNormalLineLoadButtons(
      PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum storeyFloorPlanEnum)
    {
      // Reaction buttons are skipped for plain floor plans and when the shells have no FEM marks.
      if (storeyFloorPlanEnum == PrefabPrint.Print.StoreyFloorPlan.StoreyFloorPlanEnum.FloorPlan)
        return;
      if (!this.buildingSelector.Shells().GetFEMMarks().Any<IElementDefinition<ICoverMark>>())
        return;
      string linesLoad = this.mechanicsLanguage.LineLoads;
      // The layer name is the language text for line loads, so the name follows the active
      // language.
      this.Canvas.Layer.Name(linesLoad).HideInLayers().Build();
      PdfPoint position = this.pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
      this.Canvas.AddHideLayerButton().RelativeToCanvas(position.GetX(), position.GetY()).Width(30.0).Height(13.0).VerticalAlignment(VerticalAlignment.Bottom).SetBuildReference("LeftSidePanel").Icon(this.pdfIcons.ReactionLoadIcon.GetNameReference()).Description(this.mechanicsLanguage.Reactions.UppercaseFirst()).AddToLayer(linesLoad).Build();
    }
  }
}
