/*
 * Holds one cubic Bézier segment of a path as three points that are moved, rotated about the
 * origin and scaled in place before drawing. Create subtracts an offset from each coordinate and
 * emits one of three iText curve operators, chosen by which control point is NaN. The transform
 * methods return the same instance, so calls can be chained. Bounds and end point use only (x, y),
 * and FinishDrawing adds nothing after the path.
 */
using System;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    /// <summary>
    /// A cubic Bézier curve with control points (x1, y1) and (x2, y2), ending at (x, y).
    /// </summary>
    internal class CurveCommand : IPathCommand
    {
        /// <summary>
        /// A NaN in x1 or x2 survives Translate, Rotate and scaling, since NaN stays NaN under
        /// arithmetic, so the form Create picks is kept. Only the x field is tested, not y.
        /// </summary>
        private double x1;
        private double y1;
        private double x2;
        private double y2;
        private double x;
        private double y;

        public CurveCommand(
            double x1, double y1, double x2, double y2, double x, double y
        )
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Only the end point counts toward the bounds; the control points are left out even when
        /// the curve bulges past them.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            return new PdfPoint(x, y);
        }

        public PdfPoint RightTopCorner()
        {
            return new PdfPoint(x, y);
        }

        /// <summary>
        /// All three points move, as with Rotate and scaling.
        /// </summary>
        public IPathCommand Translate(double inputX, double inputY)
        {
            x += inputX;
            y += inputY;
            x1 += inputX;
            y1 += inputY;
            x2 += inputX;
            y2 += inputY;

            return this;
        }

        public IPathCommand Translate(PdfPoint point)
        {
            return Translate(point.GetX(), point.GetY());
        }

        /// <summary>
        /// Each point turns about the origin (0, 0), not about the curve's start, and is rounded to
        /// four decimals. For example, (1, 0) turned by π/2 gives a cosine of about 6e-17, which
        /// rounds to 0, so the point becomes (0, 1).
        /// </summary>
        public IPathCommand Rotate(double rotationAngle)
        {
            var newX1 = Math.Round(
                x1 * Math.Cos(rotationAngle) -
                Math.Sin(rotationAngle) * y1, 4
            );
            var newY1 = Math.Round(
                x1 * Math.Sin(rotationAngle) +
                Math.Cos(rotationAngle) * y1, 4
            );
            var newX2 =
                Math.Round(
                    x2 * Math.Cos(rotationAngle) -
                    Math.Sin(rotationAngle) * y2, 4
                );
            var newY2 =
                Math.Round(
                    x2 * Math.Sin(rotationAngle) +
                    Math.Cos(rotationAngle) * y2, 4
                );
            var newX =
                Math.Round(
                    x * Math.Cos(rotationAngle) -
                    Math.Sin(rotationAngle) * y, 4
                );
            var newY =
                Math.Round(
                    x * Math.Sin(rotationAngle) +
                    Math.Cos(rotationAngle) * y, 4
                );

            // Every new value is computed before any field is overwritten, because each new y
            // still needs the old x of the same point.
            x1 = Math.Round(newX1, 4);
            y1 = Math.Round(newY1, 4);
            x2 = Math.Round(newX2, 4);
            y2 = Math.Round(newY2, 4);
            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);

            return this;
        }

        /// <summary>
        /// The fields are left unchanged, so repeated calls with the same offset draw the same
        /// curve. The curve begins at the canvas's current point, which the previous command leaves
        /// behind.
        /// </summary>
        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // A NaN first control point selects the form that takes only the second control point.
            if (double.IsNaN(x1))
            {
                pdfCanvas.CurveTo(
                    x2 - offset.GetX(), y2 - offset.GetY(), x - offset.GetX(),
                    y - offset.GetY()
                );
            }
            else if (double.IsNaN(x2))
            {
                // A NaN second control point selects the form whose end point serves as its own
                // second control point.
                pdfCanvas.CurveFromTo(
                    x1 - offset.GetX(),
                    y1 - offset.GetY(),
                    x - offset.GetX(),
                    y - offset.GetY());
            }
            else
            {
                pdfCanvas.CurveTo(
                    x1 - offset.GetX(),
                    y1 - offset.GetY(),
                    x2 - offset.GetX(),
                    y2 - offset.GetY(),
                    x - offset.GetX(),
                    y - offset.GetY());
            }
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
        }

        /// <summary>
        /// A new point is built on each call, so a caller that changes it does not move this
        /// command.
        /// </summary>
        public PdfPoint GetEndPoint()
        {
            return new PdfPoint(
                x, y
            );
        }


        /// <summary>
        /// No text is involved, so both scaling methods do the same thing.
        /// </summary>
        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        /// <summary>
        /// Scaling is about the origin, so a factor of 2 moves (1, 1) to (2, 2), and a curve away
        /// from the origin also shifts.
        /// </summary>
        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            x *= scalingFactor;
            y *= scalingFactor;
            x1 *= scalingFactor;
            y1 *= scalingFactor;
            x2 *= scalingFactor;
            y2 *= scalingFactor;
        }
    }
}
