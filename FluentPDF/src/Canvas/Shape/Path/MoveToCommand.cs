/*
 * Starts a new subpath at a stored point without drawing anything. The point serves as both the
 * bounds and the end point, and translation and scaling move it.
 */
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class MoveToCommand : IPathCommand
    {
        private double x;

        private double y;

        public MoveToCommand(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public PdfPoint LeftLowerCorner()
        {
            return new PdfPoint(x, y);
        }

        public PdfPoint RightTopCorner()
        {
            return new PdfPoint(x, y);
        }

        public IPathCommand Translate(double inputX, double inputY)
        {
            x += inputX;
            y += inputY;

            return this;
        }

        public IPathCommand Translate(PdfPoint point)
        {
            return Translate(point.GetX(), point.GetY());
        }

        public IPathCommand Rotate(double rotationAngle)
        {
            // Rotation leaves this point where it is, unlike LineTo, Circle and Arc, which turn
            // their coordinates about the origin.
            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // This moves the pen to the point minus the offset, so nothing is drawn between the
            // previous point and this one.
            pdfCanvas.MoveTo(x - offset.GetX(), y - offset.GetY());
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
        }

        public PdfPoint GetEndPoint()
        {
            return new PdfPoint(
                x, y
            );
        }

        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            x *= scalingFactor;
            y *= scalingFactor;
        }
    }
}
