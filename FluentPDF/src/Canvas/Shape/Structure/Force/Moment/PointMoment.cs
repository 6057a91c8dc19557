/*
 * Draws a point moment as a three-quarter circular arc with an arrowhead at one end, sized in
 * proportion to its value, and reports the square bounding box around it. The corner methods
 * compute sizeScaled from AbsoluteValue relative to a maximum passed in by the caller, and they
 * store it in a field. The drawing methods read that field as the arc radius, so a corner method
 * must run before drawing for the radius to match the value. Create wraps the drawing in a layer
 * and a saved graphics state and adds a link destination over the bounding box when a reference is
 * set. It then hands an anchor and a fixed direction to an optional multileader.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using iText.Kernel.Colors;
using iText.Kernel.Pdf.Canvas;
using Color = FluentPDF.Enum.Color;

namespace FluentPDF.Canvas.Shape.Structure.Force.Moment
{

    internal class PointMoment : IForceBoundingBox, IFluentInterface, IScaleCanvasObjects
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfPoint insertionPoint;

        /// <summary>
        /// Base radius before value scaling. ScaleEverythingExceptFontSize multiplies it in place,
        /// so repeated scaling compounds.
        /// </summary>
        private double momentSize = 11.338582677165356;
        /// <summary>
        /// Radius last computed by LeftLowerCorner or RightTopCorner. It is zero until one of them
        /// runs, and ClockWise and CounterClockWise read it.
        /// </summary>
        private double sizeScaled;

        /// <summary>
        /// When this is non-empty, Create registers a named destination over the moment's bounding
        /// box.
        /// </summary>
        internal string ReferenceForThis;
        internal bool IsClockWise;
        internal Color Color = Color.Blue;
        internal string LayerName;
        internal double AbsoluteValue;

        public PointMoment(IPdfBuilder pdfBuilder, PdfPoint insertionPoint)
        {
            this.pdfBuilder = pdfBuilder;
            this.insertionPoint = insertionPoint;
        }

        public PdfPoint LeftLowerCorner(double maxValue)
        {
            // A maximum within 1e-6 of zero falls back to the maximum size, which makes the ratio
            // below equal to 1, so the moment is drawn at full momentSize.
            var forceSizeScaled = Math.Abs(maxValue) > Math.Pow(10, -6)
                ? pdfBuilder.Settings.Sizes.ConvertPointForce(AbsoluteValue, maxValue)
                : pdfBuilder.Settings.Sizes.GetMaximumPointForceSize();

            // The converted size divided by the maximum gives a ratio that shrinks momentSize. For
            // example, a converted size of half the maximum yields momentSize / 2 /
            // PointToMillimeter.
            sizeScaled = momentSize * forceSizeScaled / pdfBuilder.Settings.Sizes.GetMaximumPointForceSize() /
                         Conversion.PointToMillimeter;
            // Returns the corner of a square centred on the insertion point with half-side
            // sizeScaled. DeepCopy keeps the insertion point itself unchanged.
            return insertionPoint.DeepCopy().Translate(new PdfPoint(-sizeScaled, -sizeScaled));
        }

        public PdfPoint RightTopCorner(double maxValue)
        {
            var forceSizeScaled = Math.Abs(maxValue) > Math.Pow(10, -6)
                ? pdfBuilder.Settings.Sizes.ConvertPointForce(AbsoluteValue, maxValue)
                : pdfBuilder.Settings.Sizes.GetMaximumPointForceSize();

             // Same computation as in LeftLowerCorner, so either call alone leaves sizeScaled
             // ready for drawing.
             sizeScaled = momentSize * forceSizeScaled / pdfBuilder.Settings.Sizes.GetMaximumPointForceSize() /
                          Conversion.PointToMillimeter;

            return insertionPoint.DeepCopy().Translate(new PdfPoint(sizeScaled, sizeScaled));
        }

        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            // Only momentSize and the insertion point are scaled here. sizeScaled keeps its old
            // value until the next corner call.
            momentSize *= scalingFactor;
            insertionPoint.Scale(scalingFactor);
        }

        internal double AbsoluteForce()
        {
            return Math.Abs(AbsoluteValue);
        }

        internal void Create(PdfCanvas pdfCanvas, LayerService layerService, PdfPoint offset, double maxValue,
            ForceMultiLeaderBuilder<IPointMomentBuilder> forceMultiLeader)
        {
            // The layer and graphics state are opened here and closed after drawing, so the line
            // width and stroke color set below stay local to this moment.
            layerService.BeginLayer(LayerName);
            pdfCanvas.SaveState();
            pdfCanvas.SetLineWidth(0.5f);
            pdfCanvas.SetStrokeColor(Conversion.Color(Color));
            if (IsClockWise)
            {
                ClockWise(pdfCanvas, offset);
            }
            else
            {
                CounterClockWise(pdfCanvas, offset);
            }

            if (!string.IsNullOrEmpty(ReferenceForThis))
            {
                // These calls also recompute sizeScaled, after the arc has already been drawn with
                // the value left by an earlier call.
                var leftLowerCorner = LeftLowerCorner(maxValue);
                var rightTopCorner = RightTopCorner(maxValue);
                ActionCreator.CreateDestination(pdfBuilder, leftLowerCorner, rightTopCorner, ReferenceForThis);
            }

            pdfCanvas.RestoreState();
            layerService.EndLayer();
            // Unit vector at a fixed angle. The leader is added after EndLayer, so it sits outside
            // this moment's layer and saved state.
            var direction = new PdfPoint(Math.Cos(5.183627878423159), Math.Sin(5.183627878423159));
            // Null when AddMultiLeader was never called on the builder, in which case no label is
            // drawn.
            forceMultiLeader?.AddToCanvas(insertionPoint.DeepCopy().Translate(offset), direction);
        }

        private void ClockWise(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // The arc starts at the offset insertion point shifted right by the radius, which
            // matches the arc's start angle of 0.
            var origoOffsetTranslate = insertionPoint.DeepCopy().Translate(offset, false)
                .Translate(new PdfPoint(sizeScaled, 0));
            pdfCanvas.MoveTo(origoOffsetTranslate.GetX(), origoOffsetTranslate.GetY());
            var transform = new ArcCommand(insertionPoint.GetX(), insertionPoint.GetY(), sizeScaled, 0,
                3 * Math.PI / 2);
            transform.Create(pdfCanvas, offset);
            // This call acts on insertionPoint itself rather than a copy, so later corner calls
            // and the leader anchor start from the point it leaves.
            insertionPoint.Translate(offset, false);
            pdfCanvas.Stroke();
            var headStart = origoOffsetTranslate.Translate(new PdfPoint(0.2, -1));
            // The head size is multiplied by sizeScaled / momentSize, which is the value ratio
            // divided by PointToMillimeter, so the head shrinks with the arc.
            Arrow.Head(pdfCanvas, headStart, -76.5 * Math.PI / 180, Color, 6.26 * sizeScaled / momentSize);
        }

        private void CounterClockWise(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // Starts at the bottom of the circle, at angle 3π/2, and the arc runs from there back
            // to 0, which is the reverse of the clockwise case.
            var origoOffsetTranslate = insertionPoint.DeepCopy().Translate(offset, false)
                .Translate(new PdfPoint(0, -sizeScaled));
            pdfCanvas.MoveTo(origoOffsetTranslate.GetX(), origoOffsetTranslate.GetY());
            var transform = new ArcCommand(insertionPoint.GetX(), insertionPoint.GetY(), sizeScaled, 
                3 * Math.PI / 2, 0);
            transform.Create(pdfCanvas, offset);
            insertionPoint.Translate(offset, false);
            pdfCanvas.Stroke();
            var headStart = origoOffsetTranslate.Translate(new PdfPoint(1, -0.2));
            Arrow.Head(pdfCanvas, headStart, -0.08 * Math.PI, Color, 6.26 * sizeScaled / momentSize);
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
