/*
 * Collects the settings for one point force into a PointForce object and draws it later, when the
 * canvas calls Create. Construct runs first: it links the builder to its canvas object and adds it
 * to the canvas's shared point-force collector. InsertionPoint must come next, because it creates
 * the PointForce that every other setter writes to. The bounds, the tooltip area and the drawing
 * all pass the collector's AbsoluteForce to PointForce as the maximum value. Arrow lengths are
 * therefore scaled against every point force registered on the same canvas.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
  /// <summary>
  /// Fluent builder for one point force; registers itself with the shared point-force collector so
  /// its value sets the scaling maximum.
  /// </summary>
  internal class
    PointForceBuilder : IPointForceBuilder, IAbsoluteForce, ICanvasObject
  {
    private CanvasObject canvasObject;
    /// <summary>
    /// Set in Construct from the canvas's force facade; its AbsoluteForce result is the maxValue
    /// handed to PointForce for scaling.
    /// </summary>
    private ForceCollector forceCollector;
    private FluentPDF.Action.Action<IPointForceBuilder> action;

    private PointForce pointForce;
    /// <summary>
    /// Stays null unless AddMultiLeader is called, and PointForce.Create draws a leader only when
    /// it is non-null.
    /// </summary>
    private PointForceMultiLeaderBuilder multiLeader;

    public IAction<IPointForceBuilder> Action
    {
      get { return action; }
    }

    public ICanvasObject TranslateNewObjectsBy(double x, double y)
    {
      canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
      return this;
    }

    /// <summary>
    /// Stores a copy, so translating the caller's point afterwards does not change the offset
    /// applied to later insertion points.
    /// </summary>
    public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
    {
      canvasObject.OffsetFromOriginalOrigo = point.DeepCopy();
      return this;
    }

    /// <summary>
    /// The offset is read when this is called, so TranslateNewObjectsBy affects this force only if
    /// it is called beforehand.
    /// </summary>
    public IPointForceBuilder InsertionPoint(double x, double y)
    {
      // InsertionPoint creates the PointForce; every other setter dereferences it, so it must be
      // called first.
      pointForce =
        new PointForce(canvasObject.PdfBuilder,
          new PdfPoint(x, y).Scale(Conversion.PointToMillimeter).Translate(canvasObject.OffsetFromOriginalOrigo));
      return this;
    }

    public IPointForceBuilder Rotate(double inputRotation)
    {
      // Stored as input plus pi, so the default of pi in PointForce means an unrotated input of 0.
      pointForce.Rotation = inputRotation + Math.PI;
      return this;
    }

    public IPointForceBuilder Value(double value)
    {
      pointForce.Value = value;
      return this;
    }

    public IPointForceBuilder IsCompression(bool isCompression = true)
    {
      pointForce.IsCompression = isCompression;
      return this;
    }

    public IPointForceBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true)
    {
      pointForce.InsertionPointAtLineEnd = isInsertionPointAtLineEnd;
      return this;
    }

    public IPointForceBuilder Color(Color color)
    {
      pointForce.Color = color;
      return this;
    }

    public IPointForceBuilder ActionEqualReaction(bool actionIsEqualToReaction = true)
    {
      pointForce.ActionIsEqualToReaction = actionIsEqualToReaction;
      return this;
    }

    public IPointForceBuilder ReferenceForThis(string referenceName)
    {
      pointForce.ReferenceForThis = referenceName;
      return this;
    }

    /// <summary>
    /// Returns to the canvas chain without drawing anything; drawing happens later in Create.
    /// </summary>
    public ICanvasBuilderFacade Build()
    {
      return canvasObject.CanvasBuilder;
    }

    public PdfPoint LeftLowerCorner()
    {
      // Bounds depend on the collector maximum, so they are valid only after the absolute values
      // are calculated.
      return pointForce.LeftLowerCorner(forceCollector.AbsoluteForce());
    }

    public PdfPoint RightTopCorner()
    {
      return pointForce.RightTopCorner(forceCollector.AbsoluteForce());
    }

    public IPointForceBuilder AddToLayer(string layer)
    {
      pointForce.LayerName = layer;
      return this;
    }

    /// <summary>
    /// Each call replaces the previous leader, so only the last one added is drawn.
    /// </summary>
    public IPointForceMultiLeaderBuilder AddMultiLeader()
    {
      multiLeader = new PointForceMultiLeaderBuilder(canvasObject, this);
      return multiLeader;
    }

    public IPointForceMultiLeaderBuilder AddMultiLeader(string groupName)
    {
      multiLeader = new PointForceMultiLeaderBuilder(canvasObject, this, groupName);
      return multiLeader;
    }

    /// <summary>
    /// The sign is dropped, so a value of -5 counts as 5 toward the collector maximum.
    /// </summary>
    public double AbsoluteForce()
    {
      return pointForce.AbsoluteForce();
    }

    public void Create()
    {
      var layerService = canvasObject.GetLayerService();
      var pdfCanvas = layerService.GetPdfCanvas();
      // Passes the canvas-wide Offset, which is applied during drawing, separately from
      // OffsetFromOriginalOrigo applied at insertion.
      pointForce.Create(pdfCanvas, layerService, canvasObject.CanvasBuilder.Offset, forceCollector.AbsoluteForce(), multiLeader);
    }

    public void SetGroup()
    {
    }

    public CloseToolTipLayer CreateAction()
    {
      // A margin of 6 surrounds the arrow bounds; shear loads drawn on both sides use 10.
      return action.CreateAction(canvasObject.CanvasBuilder.Page, LeftLowerCorner(), RightTopCorner(),
        canvasObject.GetLayerService(), pointForce.LayerName, 6);
    }

    public CanvasType GetCanvasType()
    {
      return CanvasType.PointForceBuilder;
    }

    public long GetZIndex()
    {
      // The PointForceBuilder type's z-index is combined with the value set through SetZIndex.
      return CanvasType.PointForceBuilder.GetZIndex(canvasObject.ZIndex);
    }

    public string GetReferenceName()
    {
      return canvasObject.BuildReference;
    }

    public string GetLayerName()
    {
      return pointForce.LayerName;
    }

    public string GetGroupName()
    {
      return canvasObject.GroupName;
    }

    public ICanvasObject Construct(CanvasObject inputCanvasObject)
    {
      this.canvasObject = inputCanvasObject;
      // The collector is the one on the canvas's force facade, shared by all point forces on that
      // canvas.
      forceCollector = canvasObject.CanvasBuilder.Structure.ForceBuilderFacade
        .ForceCollectors.PointForceValues;
      // Wraps this builder, so action calls chain back to IPointForceBuilder.
      this.action = new FluentPDF.Action.Action<IPointForceBuilder>(this, canvasObject);
      // Added at construction, before a value is set; AbsoluteForce reads the value only when the
      // maximum is calculated.
      forceCollector.Add(this);
      return this;
    }

    public IPointForceBuilder SetZIndex(int zIndex)
    {
      canvasObject.ZIndex = zIndex;
      return this;
    }

    public IPointForceBuilder SetBuildReference(string referenceName)
    {
      canvasObject.BuildReference = referenceName;
      return this;
    }

    public void ScaleEverything(double scalingFactor)
    {
      // Both scaling entry points do the same work, because PointForce.ScaleEverything forwards to
      // ScaleEverythingExceptFontSize.
      pointForce.ScaleEverything(scalingFactor);
    }

    public void ScaleEverythingExceptFontSize(double scalingFactor)
    {
      pointForce.ScaleEverythingExceptFontSize(scalingFactor);
    }
  }
}
