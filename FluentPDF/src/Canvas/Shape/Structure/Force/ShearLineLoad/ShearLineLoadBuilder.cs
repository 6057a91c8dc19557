/*
 * Builds and draws a shear line load: a row of arrows running along the line from the start point
 * to the end point. When action equals reaction, it instead draws two rows offset to either side
 * of the line, pointing in opposite directions. Construct must run first, since it sets the canvas
 * object and the action that the setters and Create rely on. Create shifts the points by the
 * canvas offset, places any multileader at the midpoint, adds a link destination and draws the
 * arrows through OneSide, with GetParallelPoints supplying the offset lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Layer;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad
{
  internal class
    ShearLineLoadBuilder : IShearLineLoadBuilder, ICanvasObject
  {
    private CanvasObject canvasObject;
    internal string ReferenceNameForThis;

    private string layerName;
    private PdfPoint startPoint;
    private PdfPoint endPoint;
    private Color color = FluentPDF.Enum.Color.Green;
    private bool loadBothSides = false;

    public IAction<IShearLineLoadBuilder> Action
    {
      get { return action; }
    }

    private FluentPDF.Action.Action<IShearLineLoadBuilder> action;
    private ForceMultiLeaderBuilder<IShearLineLoadBuilder> multiLeader;

    /// <summary>
    /// Only StartPoint and EndPoint calls made after this one pick up the new offset, because the
    /// offset is added when each point is set.
    /// </summary>
    public ICanvasObject TranslateNewObjectsBy(double x, double y)
    {
      canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
      return this;
    }

    public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
    {
      canvasObject.OffsetFromOriginalOrigo = point;
      return this;
    }

    public IEndPointBuilder<IShearLineLoadBuilder> StartPoint(double x, double y)
    {
      // The input is multiplied by the point-to-millimetre factor and then shifted by the current
      // offset.
      startPoint = new PdfPoint(x * Conversion.PointToMillimeter, y * Conversion.PointToMillimeter)
        .Translate(canvasObject.OffsetFromOriginalOrigo);
      return this;
    }

    public IShearLineLoadBuilder EndPoint(double x, double y)
    {
      endPoint = new PdfPoint(x * Conversion.PointToMillimeter, y * Conversion.PointToMillimeter)
        .Translate(canvasObject.OffsetFromOriginalOrigo);
      return this;
    }

    public IShearLineLoadBuilder ActionEqualReaction(bool actionIsEqualToReaction)
    {
      // Switches drawing to two parallel rows of arrows, 2.5 to each side of the line, which also
      // widens the bounding box.
      loadBothSides = actionIsEqualToReaction;
      return this;
    }

    public IShearLineLoadBuilder Color(Color inputColor)
    {
      this.color = inputColor;
      return this;
    }

    public IShearLineLoadBuilder ReferenceForThis(string referenceName)
    {
      ReferenceNameForThis = referenceName;
      return this;
    }

    public ICanvasBuilderFacade Build()
    {
      return canvasObject.CanvasBuilder;
    }

    public PdfPoint LeftLowerCorner()
    {
      if (!loadBothSides)
      {
        return startPoint.DeepCopy().MinimumSize(endPoint);
      }
      else
      {
        // The four offset corners are new copies, so folding the minimum into the first one leaves
        // the stored points unchanged.
        var points = GetParallelPoints(2.5);
        points.AddRange(GetParallelPoints(-2.5));
        var minimum = points.First();
        foreach (var point in points.Skip(1))
        {
          minimum.MinimumSize(point);
        }

        return minimum;
      }
    }

    public PdfPoint RightTopCorner()
    {
      if (!loadBothSides)
      {
        return startPoint.DeepCopy().MaximumSize(endPoint);
      }
      else
      {
        var points = GetParallelPoints(2.5);
        points.AddRange(GetParallelPoints(-2.5));
        var maximum = points.First();
        foreach (var point in points.Skip(1))
        {
          maximum.MaximumSize(point);
        }

        return maximum;
      }
    }

    public IShearLineLoadBuilder AddToLayer(string layer)
    {
      layerName = layer;
      return this;
    }

    public IForceMultiLeaderBuilder<IShearLineLoadBuilder> AddMultiLeader()
    {
      multiLeader = new ForceMultiLeaderBuilder<IShearLineLoadBuilder>(canvasObject, this);
      return multiLeader;
    }

    public IForceMultiLeaderBuilder<IShearLineLoadBuilder> AddMultiLeader(string groupName)
    {
      multiLeader = new ForceMultiLeaderBuilder<IShearLineLoadBuilder>(canvasObject, this, groupName);
      return multiLeader;
    }

    /// <summary>
    /// The stored start and end points are shifted by the canvas offset in place.
    /// </summary>
    public void Create()
    {
      var translate = canvasObject.CanvasBuilder.Offset;
      var layerService = canvasObject.GetLayerService();
      PdfCanvas pdfCanvas = layerService.GetPdfCanvas();

      LeftLowerCorner().Translate(translate, false);
      RightTopCorner().Translate(translate, false);
      startPoint.Translate(translate, false);
      endPoint.Translate(translate, false);

      if (multiLeader != null)
      {
        // Midpoint of the line, found as the start point plus half the start-to-end vector; the
        // leader leaves at right angles to the line, counter-clockwise.
        var insertionPoint = startPoint.DeepCopy()
          .Translate(new PdfPoint(startPoint, endPoint).Scale(0.5));
        var unitVector = new PdfPoint(startPoint, endPoint).PerpendicularCounterClockwise().ConvertToUnitVector();
        multiLeader.AddToCanvas(insertionPoint.Translate(translate), unitVector);
      }
      layerService.BeginLayer(layerName);
      pdfCanvas.SaveState();

      if (!string.IsNullOrEmpty(ReferenceNameForThis))
      {
        // The link destination covers only the line itself, even when both sides are drawn.
        var leftLowerCorner = startPoint.DeepCopy().MinimumSize(endPoint);
        var rightTopCorner = startPoint.DeepCopy().MaximumSize(endPoint);
        ActionCreator.CreateDestination(canvasObject.PdfBuilder,
          leftLowerCorner, rightTopCorner, ReferenceNameForThis);
      }

      if (!loadBothSides)
      {
        OneSide(pdfCanvas, startPoint, endPoint);

        pdfCanvas.RestoreState();
        layerService.EndLayer();
        return;
      }

      // The +2.5 row runs from start to end and the -2.5 row from end to start, so the arrows on
      // the two sides point in opposite directions.
      var parallelPoints = GetParallelPoints(2.5);
      OneSide(pdfCanvas, parallelPoints.First(), parallelPoints.Last());
      parallelPoints = GetParallelPoints(-2.5);
      OneSide(pdfCanvas, parallelPoints.Last(), parallelPoints.First());

      pdfCanvas.EndPath();
      pdfCanvas.RestoreState();
      layerService.EndLayer();
    }

    public void SetGroup()
    {
    }

    public CloseToolTipLayer CreateAction()
    {
      var page = canvasObject.CanvasBuilder.Page;
      var layerService = canvasObject.GetLayerService();
      if (loadBothSides)
      {
        return action.CreateAction(page, LeftLowerCorner(), RightTopCorner(),
          layerService, layerName, 10);
      }

      return action.CreateAction(page, LeftLowerCorner(), RightTopCorner(),
        layerService, layerName, 6);
    }

    public CanvasType GetCanvasType()
    {
      return CanvasType.ShearLineLoadBuilder;
    }

    public long GetZIndex()
    {
      return CanvasType.PointForceBuilder.GetZIndex(canvasObject.ZIndex);
    }

    public string GetReferenceName()
    {
      return canvasObject.BuildReference;
    }

    public string GetLayerName()
    {
      return canvasObject.GroupName;
    }

    public string GetGroupName()
    {
      return canvasObject.GroupName;
    }

    public ICanvasObject Construct(CanvasObject inputCanvasObject)
    {
      this.canvasObject = inputCanvasObject;
      this.action = new FluentPDF.Action.Action<IShearLineLoadBuilder>(this, canvasObject);
      return this;
    }

    public IShearLineLoadBuilder SetZIndex(int zIndex)
    {
      canvasObject.ZIndex = zIndex;
      return this;
    }

    public IShearLineLoadBuilder SetBuildReference(string referenceName)
    {
      canvasObject.BuildReference = referenceName;
      return this;
    }

    public void ScaleEverything(double scalingFactor)
    {
      ScaleEverythingExceptFontSize(scalingFactor);
    }

    public void ScaleEverythingExceptFontSize(double scalingFactor)
    {
      startPoint.Scale(scalingFactor);
      endPoint.Scale(scalingFactor);
    }

    private void OneSide(PdfCanvas pdfCanvas, PdfPoint start, PdfPoint end)
    {
      var startEnd = new PdfPoint(start, end);
      var angle = startEnd.GetAngle();
      var length = startEnd.VectorLength();

      // Each arrow is spaceBetweenArrows long and the tips lie spaceBetweenArrows plus
      // arrowBodyLength apart, so arrowBodyLength is the free space between consecutive arrows.
      var spaceBetweenArrows = 7 * Conversion.PointToMillimeter;
      var arrowBodyLength = spaceBetweenArrows * 0.6;

      var minimumLength = spaceBetweenArrows * 2 + arrowBodyLength;
      var numberOfArrow = 2;

      // A line shorter than 2.6 spacings keeps the arrow count at 2, shrinks the spacing to
      // length/2.5 and shrinks the body to half of that.
      if (length < minimumLength)
      {
        spaceBetweenArrows = length / 2.5;
        arrowBodyLength = (length / 2.5) * 0.5;
      }
      else
      {
        // Example with spacing s: a length of 5s and a body of 0.6s give a count of floor(4s/1.6s)
        // = 2 and a leftover of 0.8s. The body becomes (1.2s+0.8s)/2 = 1s, so the tips fall at s,
        // at 3s and at the end, 5s, evenly 2s apart.
        numberOfArrow = (int) Math.Floor((length - spaceBetweenArrows) / (spaceBetweenArrows + arrowBodyLength));
        var spaceAfterLastItem = length - numberOfArrow * (spaceBetweenArrows + arrowBodyLength) - spaceBetweenArrows;
        arrowBodyLength = (numberOfArrow * arrowBodyLength + spaceAfterLastItem) / numberOfArrow;
      }

      var firstTipOffset = new PdfPoint(spaceBetweenArrows, 0).Rotate(angle);
      var arrowTip = start.DeepCopy().Translate(firstTipOffset);
      Arrow.Default(pdfCanvas, arrowTip,
        spaceBetweenArrows, angle, this.color);

      // Draws count-1 more arrows; with the first arrow and the one at the end, count+1 arrows are
      // drawn in all.
      for (int i = 0; i < numberOfArrow - 1; i++)
      {
        var tipStep = new PdfPoint(spaceBetweenArrows + arrowBodyLength, 0).Rotate(angle);
        arrowTip.Translate(tipStep);
        Arrow.Default(pdfCanvas, arrowTip,
          spaceBetweenArrows, angle, this.color);
      }

      Arrow.Default(pdfCanvas, end,
        spaceBetweenArrows, angle, this.color);
    }

    private List<PdfPoint> GetParallelPoints(double offset)
    {
      var unitVector = new PdfPoint(startPoint, endPoint).ConvertToUnitVector();
      // The two perpendiculars are opposite, and choosing between them by the line's direction
      // makes a positive offset land on the same side whether the line runs start to end or end to
      // start.
      unitVector = IsDirectionPositive(unitVector) ?
        unitVector.PerpendicularCounterClockwise() : unitVector.PerpendicularClockwise();
      unitVector.Scale(offset);

      return new List<PdfPoint>()
        {startPoint.DeepCopy().Translate(unitVector), endPoint.DeepCopy().Translate(unitVector)};
    }

    private static bool IsDirectionPositive(PdfPoint vector)
    {
      // Positive means pointing left, or pointing straight up when x is within 1e-5 of zero.
      if (vector.GetX() < 0)
      {
        return true;
      }

      if (Math.Abs(vector.GetX()) < Math.Pow(10, -5) && (0 < vector.GetY()))
      {
        return true;
      }

      return false;
    }
  }
}
