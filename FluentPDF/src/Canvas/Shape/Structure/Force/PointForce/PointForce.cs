/*
 * Draws one point force as an arrow whose length is scaled against the largest force value passed
 * in. ScaleForces turns the value into a length and places the arrow head and the line end around
 * the insertion point. The corner methods and Create each rerun it, so they work from the current
 * value, rotation and scaling. Create draws on the object's layer, can add a link destination,
 * and, if a multileader builder is given, hands it a start point and a direction along the arrow.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
  internal class PointForce: IForceBoundingBox, IScaleCanvasObjects
  {
    private readonly IPdfBuilder pdfBuilder;
    private readonly PdfPoint insertionPoint;
    internal bool InsertionPointAtLineEnd;
    internal string ReferenceForThis;

    internal double Value;
    internal bool ActionIsEqualToReaction;
    internal bool IsCompression;
    /// <summary>
    /// Angle in radians; with the default of π the arrow points toward negative x, as the example
    /// in ScaleForces shows.
    /// </summary>
    internal double Rotation = Math.PI;
    internal Color Color = Color.Blue;

    internal string LayerName;

    // scaling
    private double length;
    private PdfPoint arrowHeadPoint = new PdfPoint(0, 0);
    private PdfPoint linePoint = new PdfPoint(0, 0);
    /// <summary>
    /// Product of every scaling factor applied so far; ScaleForces multiplies the length by it, so
    /// a rescaled drawing keeps its proportions.
    /// </summary>
    private double scaling = 1.0;

    public PointForce(IPdfBuilder pdfBuilder, PdfPoint insertionPoint)
    {
      this.pdfBuilder = pdfBuilder;
      this.insertionPoint = insertionPoint;
    }

    public PdfPoint LeftLowerCorner(double maxValue)
    {
      ScaleForces(maxValue);
      // Works on a copy so that the stored arrow head point is not changed.
      return arrowHeadPoint.DeepCopy().MinimumSize(linePoint);
    }

    public PdfPoint RightTopCorner(double maxValue)
    {
      ScaleForces(maxValue);
      return arrowHeadPoint.DeepCopy().MaximumSize(linePoint);
    }

    public void ScaleEverything(double scalingFactor)
    {
      ScaleEverythingExceptFontSize(scalingFactor);
    }

    public void ScaleEverythingExceptFontSize(double scalingFactor)
    {
      insertionPoint.Scale(scalingFactor);
      arrowHeadPoint?.Scale(scalingFactor);
      linePoint?.Scale(scalingFactor);
      scaling *= scalingFactor;
    }

    internal double AbsoluteForce()
    {
      return Math.Abs(Value);
    }

    internal void Create(PdfCanvas pdfCanvas, LayerService layerService, PdfPoint offset,
      double maxValue, PointForceMultiLeaderBuilder forceMultiLeader)
    {
      layerService.BeginLayer(LayerName);
      pdfCanvas.SaveState();

      insertionPoint.Translate(offset, false);
      ScaleForces(maxValue);

      // A two-way arrow spans twice the length and is centred on the insertion point.
      if (ActionIsEqualToReaction)
      {
        if (IsCompression)
        {
          Arrow.TwoWayCompression(pdfCanvas, arrowHeadPoint, length * 2 * scaling, Rotation, Color);
        }
        else
        {
          Arrow.TwoWay(pdfCanvas, arrowHeadPoint, length * 2 * scaling, Rotation, Color);
        }
      }
      else
      {
        Arrow.Default(pdfCanvas, arrowHeadPoint, length * scaling, Rotation, Color);
      }

      pdfCanvas.RestoreState();

      if (!string.IsNullOrEmpty(ReferenceForThis))
      {
        var leftLowerCorner = LeftLowerCorner(maxValue);
        var rightTopCorner = RightTopCorner(maxValue);
        ActionCreator.CreateDestination(pdfBuilder, leftLowerCorner, rightTopCorner, ReferenceForThis);
      }

      layerService.EndLayer();

      if (forceMultiLeader != null)
      {
        // Unit vector from the line end to the arrow head, which is the direction the arrow
        // points. The leader runs along it from the tip, or runs reversed from the line end when
        // the leader is set to start there.
        var unitVector = new PdfPoint(linePoint, arrowHeadPoint).ConvertToUnitVector();
        var startPoint = forceMultiLeader.GetIsInsertionPointAtLineEnd() ? 
          linePoint.Translate(offset):  arrowHeadPoint.Translate(offset);
        if (forceMultiLeader.GetIsInsertionPointAtLineEnd())
        {
          unitVector.Scale(-1);
        }

        forceMultiLeader?.AddToCanvas(startPoint, unitVector);
      }

    }

    internal void ScaleForces(double maxValue)
    {
      // A maximum below 1e-6 cannot serve as a scale, so the maximum arrow size is used instead.
      length = Math.Abs(maxValue) > Math.Pow(10, -6) ?
        pdfBuilder.Settings.Sizes.ConvertPointForce(Value, maxValue) :
        pdfBuilder.Settings.Sizes.GetMaximumPointForceSize();

      // Example: with Rotation π, length times scaling of 10 and insertion point (0,0), sizeVector
      // is (10,0). Without the line-end flag, the line end is at (10,0) and the head at (0,0),
      // giving an arrow that points to negative x and ends at the insertion point. With the flag,
      // the head moves to (-10,0) and the line starts at the insertion point.
      var sizeVector = new PdfPoint(length * scaling, 0).Rotate(Rotation + Math.PI);
      if (InsertionPointAtLineEnd)
      {
        linePoint = insertionPoint.DeepCopy();
        if (ActionIsEqualToReaction)
        {
          // This must run before Scale(-1) below, which reverses sizeVector in place; in the
          // two-way case the two ends then lie one length away on either side of the insertion
          // point.
          linePoint.Translate(sizeVector);
        }
        arrowHeadPoint = insertionPoint.DeepCopy().Translate(sizeVector.Scale(-1));
      }
      else
      {
        linePoint = insertionPoint.DeepCopy().Translate(sizeVector);
        arrowHeadPoint = insertionPoint.DeepCopy();
        if (ActionIsEqualToReaction)
        {
          arrowHeadPoint.Translate(sizeVector.Scale(-1));
        }
      }

    }

  }
}
