/*
 * Builds and draws a trapezoidal line load on a PDF canvas: a segment from startPoint to EndPoint
 * with perpendicular offsets whose lengths come from StartValue and EndValue. ScaleForces turns
 * the values into drawing lengths using the settings and the accumulated scaling. The corner
 * methods call ScaleForces and report the bounding box, while Create only reads the stored
 * lengths, so one of them must run before Create. Create shifts the points by the offset and
 * optionally registers a destination area. It then draws either one closed outline with arrow
 * heads or, when the two ends have different tension flags, two triangles split where the outer
 * edge crosses the segment.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using iText.Kernel.Colors;
using iText.Kernel.Pdf.Canvas;
using Color = FluentPDF.Enum.Color;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineLoad
{
    /// <summary>
    /// Each instance holds one load, and scaling, Create and the split drawing path change its
    /// points and colour fields in place, so an instance reflects the last call made on it.
    /// </summary>
    internal class LineLoadForce : IForceBoundingBox
    {
        /// <summary>
        /// When set, Create registers a destination named by this text over the load's bounding
        /// box.
        /// </summary>
        internal string ReferenceForThis;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfPoint startPoint;
        internal PdfPoint EndPoint;
        internal double StartValue;
        internal double EndValue;
        internal string LayerName;
        /// <summary>
        /// Default stroke colour; Create may overwrite it with TensionColor or CompressionColor.
        /// </summary>
        internal Color Color = Color.Red;
        /// <summary>
        /// Drawn offset lengths, zero until ScaleForces runs.
        /// </summary>
        private double startLength;
        private double endLength;
        /// <summary>
        /// Each flag chooses which side of the segment that end's offset goes to and where its
        /// arrow head sits.
        /// </summary>
        internal bool IsStartValueTension = false;
        internal bool IsEndValueTension = false;
        internal Color CompressionColor = Color.None;
        internal Color TensionColor = Color.None;
        internal bool AddReactionEqualActionICon = false;
        /// <summary>
        /// Product of every factor passed to ScaleEverythingExceptFontSize, e.g. 2 then 0.5 gives
        /// 1; ScaleForces multiplies the converted lengths by it.
        /// </summary>
        private double scaling = 1;

        internal LineLoadForce(IPdfBuilder pdfBuilder, PdfPoint startPoint)
        {
            this.pdfBuilder = pdfBuilder;
            this.startPoint = startPoint;
        }

        /// <summary>
        /// Smallest x and y among the two base points and the two offset tips, after refreshing the
        /// lengths for maxValue. Example: base (0,0)-(10,0) with tips (0,3) and (10,5) gives (0,0)
        /// here and (10,5) from RightTopCorner.
        /// </summary>
        public PdfPoint LeftLowerCorner(double maxValue)
        {
            ScaleForces(maxValue);
            // The perpendicular is a quarter turn of the segment direction, and a tension flag
            // turns it the other way to the opposite side.
            PdfPoint vector1 = IsStartValueTension
                ? new PdfPoint(startPoint, EndPoint).Rotate(-(Math.PI / 2))
                : new PdfPoint(startPoint, EndPoint).Rotate(Math.PI / 2);
            PdfPoint vector2 = IsEndValueTension
                ? new PdfPoint(startPoint, EndPoint).Rotate(-(Math.PI / 2))
                : new PdfPoint(startPoint, EndPoint).Rotate(Math.PI / 2);
            // A zero-length segment has no perpendicular, so a fixed far corner (1e6, 1e6) is
            // returned instead of a computed one.
            if (vector1.Equals(new PdfPoint(0, 0)))
            {
                return new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));
            }

            PdfPoint startForcePoint = startPoint.DeepCopy().Translate(vector1.ScaleToSize(startLength));
            PdfPoint endForcePoint = EndPoint.DeepCopy().Translate(vector2.ScaleToSize(endLength));
            return startPoint.DeepCopy()
                .MinimumSize(EndPoint)
                .MinimumSize(startForcePoint)
                .MinimumSize(endForcePoint);
        }

        public PdfPoint RightTopCorner(double maxValue)
        {
            ScaleForces(maxValue);
            PdfPoint vector1 = IsStartValueTension
                ? new PdfPoint(startPoint, EndPoint).Rotate(-(Math.PI / 2))
                : new PdfPoint(startPoint, EndPoint).Rotate(Math.PI / 2);
            PdfPoint vector2 = IsEndValueTension
                ? new PdfPoint(startPoint, EndPoint).Rotate(-(Math.PI / 2))
                : new PdfPoint(startPoint, EndPoint).Rotate(Math.PI / 2);
            if (vector1.Equals(new PdfPoint(0, 0)))
            {
                // For a zero-length segment, a fixed tiny corner (1e-6, 1e-6) replaces the
                // computed maximum.
                return new PdfPoint(Math.Pow(10, -6), Math.Pow(10, -6));
            }

            PdfPoint startForcePoint = startPoint.DeepCopy().Translate(vector1.ScaleToSize(startLength));
            PdfPoint endForcePoint = EndPoint.DeepCopy().Translate(vector2.DeepCopy().ScaleToSize(endLength));
            return startPoint.DeepCopy()
                .MaximumSize(EndPoint)
                .MaximumSize(startForcePoint)
                .MaximumSize(endForcePoint);
        }

        /// <summary>
        /// Delegates unchanged; nothing in this class scales font size separately.
        /// </summary>
        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            // Points are scaled in place, and the offset lengths pick up the new factor on the
            // next ScaleForces call.
            startPoint.Scale(scalingFactor);
            EndPoint.Scale(scalingFactor);
            scaling *= scalingFactor;
        }

        /// <summary>
        /// Larger magnitude of the two ends, e.g. start -3 and end 2 give 3.
        /// </summary>
        internal double AbsoluteForce()
        {
            return Math.Max(Math.Abs(StartValue), Math.Abs(EndValue));
        }

        internal void Create(PdfCanvas pdfCanvas, LayerService layerService, PdfPoint offset,
            ForceMultiLeaderBuilder<ILineLoadBuilder> forceMultiLeader)
        {
            // Loads whose larger magnitude is below one unit of the configured decimal rounding
            // are skipped entirely, e.g. rounding 2 hides anything under 0.01; the points are then
            // not shifted.
            if (Math.Max(Math.Abs(StartValue), Math.Abs(EndValue)) <
                Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                return;
            }

            layerService.BeginLayer(LayerName);
            pdfCanvas.SaveState();
            // Shifts the stored points in place, so after Create they hold offset coordinates.
            startPoint.Translate(offset, false);
            EndPoint.Translate(offset, false);
            PdfPoint vector1 = IsStartValueTension
                ? new PdfPoint(startPoint, EndPoint).Rotate(-(Math.PI / 2))
                : new PdfPoint(startPoint, EndPoint).Rotate(Math.PI / 2);
            PdfPoint vector2 = IsEndValueTension
                ? new PdfPoint(startPoint, EndPoint).Rotate(-(Math.PI / 2))
                : new PdfPoint(startPoint, EndPoint).Rotate(Math.PI / 2);
            // Both the saved graphics state and the layer must be closed before leaving early.
            if (vector1.Equals(new PdfPoint(0, 0)))
            {
                pdfCanvas.RestoreState();
                layerService.EndLayer();
                return;
            }

            // Uses startLength and endLength from the latest ScaleForces call; Create does not
            // refresh them.
            PdfPoint startForcePoint = startPoint.DeepCopy().Translate(vector1.ScaleToSize(startLength));
            PdfPoint endForcePoint = EndPoint.DeepCopy().Translate(vector2.ScaleToSize(endLength));

            // The destination spans the min and max corners of the same four points used for the
            // bounding box.
            if (!string.IsNullOrEmpty(ReferenceForThis))
            {
                PdfPoint leftTop = startPoint.DeepCopy()
                    .MinimumSize(EndPoint)
                    .MinimumSize(startForcePoint)
                    .MinimumSize(endForcePoint);
                PdfPoint rightLower = startPoint.DeepCopy()
                    .MaximumSize(EndPoint)
                    .MaximumSize(startForcePoint)
                    .MaximumSize(endForcePoint);
                ActionCreator.CreateDestination(pdfBuilder, leftTop, rightLower, ReferenceForThis);
            }

            // Ends on different sides cannot form one outline, so the split drawing handles them
            // and this path ends here.
            if (IsStartValueTension != IsEndValueTension)
            {
                CreateTensionCompressionLineLoad(pdfCanvas, startForcePoint, endForcePoint);
                pdfCanvas.RestoreState();
                layerService.EndLayer();
                return;
            }

            // Both ends share a side, and the matching colour, if set, replaces Color for this and
            // later draws.
            if (IsStartValueTension)
            {
                if (TensionColor != Color.None)
                {
                    Color = TensionColor;
                }
            }
            else
            {
                if (CompressionColor != Color.None)
                {
                    Color = CompressionColor;
                }
            }

            if (AddReactionEqualActionICon)
            {
                double iconAngle;
                // Icon orientation follows the start offset unless the start value is zero, in
                // which case it follows the end offset.
                if (0 < Math.Abs(StartValue))
                {
                    iconAngle = -(new PdfPoint(startPoint, startForcePoint).GetAngle());
                }
                else
                {
                    iconAngle = -(new PdfPoint(EndPoint, endForcePoint).GetAngle());
                }

                ActionReactionIcon(pdfCanvas, Color, startPoint, EndPoint, iconAngle);
            }

            // Closed outline: along the segment, out to the end tip, back along the outer edge to
            // the start tip.
            pdfCanvas
                .MoveTo(startPoint.GetX(), startPoint.GetY())
                .LineTo(EndPoint.GetX(), EndPoint.GetY())
                .LineTo(endForcePoint.GetX(), endForcePoint.GetY())
                .LineTo(startForcePoint.GetX(), startForcePoint.GetY())
                .SetStrokeColor(Conversion.Color(Color))
                .SetLineWidth((float) 0.5)
                .ClosePathStroke();
            // Tension arrows sit at the tips pointing away from the segment, and compression
            // arrows sit at the base pointing toward it; an end at or below the rounding tolerance
            // gets no arrow.
            if (IsStartValueTension)
            {
                if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < Math.Abs(StartValue))
                {
                    Arrow.Head(pdfCanvas, startForcePoint, new PdfPoint(startPoint, startForcePoint).GetAngle(),
                        Color);
                }

                if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < Math.Abs(EndValue))
                {
                    Arrow.Head(pdfCanvas, endForcePoint, new PdfPoint(EndPoint, endForcePoint).GetAngle(), Color);
                }
            }
            else
            {
                if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < Math.Abs(StartValue))
                {
                    Arrow.Head(pdfCanvas, startPoint, new PdfPoint(startForcePoint, startPoint).GetAngle(), Color);
                }

                if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) < Math.Abs(EndValue))
                {
                    Arrow.Head(pdfCanvas, EndPoint, new PdfPoint(endForcePoint, EndPoint).GetAngle(), Color);
                }
            }

            // The label is added after the layer closes, so it is not part of this load's layer.
            pdfCanvas.RestoreState();
            layerService.EndLayer();
            if (forceMultiLeader != null)
            {
                // The label anchor is the middle of the outer edge, e.g. tips (0,10) and (4,10)
                // give (2,10), then shifted by offset; its direction is the unit start offset.
                PdfPoint midPoint = startForcePoint.DeepCopy().Translate(
                    new PdfPoint(startForcePoint, endForcePoint).Scale(0.5));
                PdfPoint unitVector = new PdfPoint(startPoint, startForcePoint).ConvertToUnitVector();
                forceMultiLeader.AddToCanvas(midPoint.Translate(offset), unitVector);
            }
        }

        /// <summary>
        /// Converts both values into drawing lengths relative to maxValue through the settings,
        /// then applies the accumulated scaling.
        /// </summary>
        internal void ScaleForces(double maxValue)
        {
            startLength = pdfBuilder.Settings.Sizes.ConvertLineForce(StartValue, maxValue) * scaling;
            endLength = pdfBuilder.Settings.Sizes.ConvertLineForce(EndValue, maxValue) * scaling;
        }

        /// <summary>
        /// Draws two triangles meeting where the outer edge crosses the segment: start, crossing,
        /// start tip and end, crossing, end tip, each in the colour of its own side.
        /// </summary>
        private void CreateTensionCompressionLineLoad(PdfCanvas pdfCanvas, PdfPoint startForcePoint,
            PdfPoint endForcePoint)
        {
            // Unset side colours fall back to Color, and this writes to the fields, so later draws
            // keep them.
            if (CompressionColor == Color.None)
            {
                CompressionColor = Color;
            }

            if (TensionColor == Color.None)
            {
                TensionColor = Color;
            }

            PdfPoint intersection = GetLineForceIntersection();
            if (intersection == null)
            {
                throw new ArgumentException("No intersection for line load");
            }

            // Start colour and arrow placement follow the start's own flag.
            Color startColor = IsStartValueTension ? TensionColor : CompressionColor;
            pdfCanvas
                .MoveTo(startPoint.GetX(), startPoint.GetY())
                .LineTo(intersection.GetX(), intersection.GetY())
                .LineTo(startForcePoint.GetX(), startForcePoint.GetY())
                .SetStrokeColor(Conversion.Color(startColor))
                .SetLineWidth((float) 0.5)
                .ClosePathStroke();
            if (IsStartValueTension)
            {
                Arrow.Head(pdfCanvas, startForcePoint, new PdfPoint(startPoint, startForcePoint).GetAngle(),
                    startColor);
            }
            else
            {
                Arrow.Head(pdfCanvas, startPoint, new PdfPoint(startForcePoint, startPoint).GetAngle(), startColor);
            }

            Color endColor = IsEndValueTension ? TensionColor : CompressionColor;
            pdfCanvas
                .MoveTo(EndPoint.GetX(), EndPoint.GetY())
                .LineTo(intersection.GetX(), intersection.GetY())
                .LineTo(endForcePoint.GetX(), endForcePoint.GetY())
                .SetStrokeColor(Conversion.Color(endColor))
                .SetLineWidth((float) 0.5)
                .ClosePathStroke();
            if (IsEndValueTension)
            {
                Arrow.Head(pdfCanvas, endForcePoint, new PdfPoint(EndPoint, endForcePoint).GetAngle(), endColor);
            }
            else
            {
                Arrow.Head(pdfCanvas, EndPoint, new PdfPoint(endForcePoint, EndPoint).GetAngle(), endColor);
            }

            // One icon per triangle, each at the middle of its part of the segment.
            if (AddReactionEqualActionICon)
            {
                ActionReactionIcon(pdfCanvas, endColor, intersection, EndPoint,
                    -(new PdfPoint(EndPoint, endForcePoint).GetAngle()));
                ActionReactionIcon(pdfCanvas, startColor, startPoint, intersection,
                    -(new PdfPoint(startPoint, startForcePoint).GetAngle()));
            }
        }

        /// <summary>
        /// Builds the outer edge from the raw signed values on a single perpendicular, so ends with
        /// opposite signs land on opposite sides and the edge crosses the segment.
        /// </summary>
        private PdfPoint GetLineForceIntersection()
        {
            PdfPoint forceVector1 = new PdfPoint(startPoint, EndPoint).Rotate(Math.PI / 2);
            PdfPoint startForcePoint = startPoint.DeepCopy().Translate(forceVector1.DeepCopy().ScaleToSize(StartValue));
            PdfPoint endForcePoint = EndPoint.DeepCopy().Translate(forceVector1.DeepCopy().ScaleToSize(EndValue));
            return GetIntersection(startForcePoint, endForcePoint);
        }

        /// <summary>
        /// Solves for start + t*(End - start) lying on the line through the two tips, using a
        /// normal n of that line: t = -n·(start - startTip) / n·(End - start). Example: segment
        /// (0,0)-(10,0) with tips (0,4) and (10,-6) gives t = 0.4 and crossing (4,0). t is not
        /// clamped.
        /// </summary>
        public PdfPoint GetIntersection(PdfPoint startForcePoint, PdfPoint endForcePoint)
        {
            PdfPoint vector1 = new PdfPoint(startPoint, EndPoint);
            PdfPoint vector2 = new PdfPoint(startForcePoint, endForcePoint);
            PdfPoint forceVector = new PdfPoint(startForcePoint, startPoint);
            PdfPoint vector2Normal = vector2.PerpendicularCounterClockwise();
            double t = -(vector2Normal.DotProduct(forceVector)) / vector2Normal.DotProduct(vector1);
            return new PdfPoint(startPoint.GetX(), startPoint.GetY()).Translate(vector1.Scale(t));
        }

        /// <summary>
        /// Places the glyph at the middle of startLine-endLine, shifted by (-4,-3) turned by π
        /// minus the given angle, and rotates the glyph by that same angle. Example: line
        /// (0,0)-(10,0) puts the midpoint at (5,0) before the shift.
        /// </summary>
        private static void ActionReactionIcon(PdfCanvas pdfCanvas, Color color, PdfPoint startLine, PdfPoint endLine,
            double iconAngle)
        {
            iconAngle = Math.PI - iconAngle;
            PdfPoint vector = new PdfPoint(startLine, endLine);
            PdfPoint diffVector = new PdfPoint(-4, -3).Rotate(iconAngle);
            PdfPoint iconLocation = startLine.DeepCopy().Translate(vector.Scale(0.5)).Translate(diffVector);

            // Render mode 4 fills the glyph and adds it to the clipping path; the surrounding save
            // and restore drop that clip afterwards.
            pdfCanvas.SaveState()
                .BeginText()
                .SetTextRenderingMode(4)
                .SetFontAndSize(Fonts.FontAwesomeSolid, 8)
                .SetColor(Conversion.Color(color), true)
                .MoveText(iconLocation.GetX(), iconLocation.GetY());

            double cos = Math.Cos(iconAngle);
            double sin = Math.Sin(iconAngle);
            // The matrix rotates the glyph about its origin and sets that origin to iconLocation
            // directly.
            pdfCanvas.SetTextMatrix((float) cos, (float) sin, (float) -sin, (float) cos, (float) iconLocation.GetX(),
                    (float) iconLocation.GetY())
                .ShowText("\uF362")
                .EndText()
                .RestoreState();
        }
    }
}
