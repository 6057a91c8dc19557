/*
 * Draws an axis-aligned square symbol of side size around a center point as a closed path on an
 * iText PdfCanvas. The center and size are mutable: Translate, Rotate and the scaling methods
 * change them in place on this same instance. Create then emits the outline using the offset it
 * receives.
 */
using System;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal class SquareCommand : IPathCommand
    {
        private double x;
        private double y;
        private double size;

        public SquareCommand(double x, double y, double size)
        {
            this.x = x;
            this.y = y;
            this.size = size;
        }

        public PdfPoint LeftLowerCorner()
        {
            return new PdfPoint(x, y).Translate(new PdfPoint(-size / 2, -size / 2));
        }

        public PdfPoint RightTopCorner()
        {
            return new PdfPoint(x, y).Translate(new PdfPoint(size / 2, size / 2));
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
            // Rotation moves the center around the origin with the 2D rotation matrix and rounds
            // to 4 decimals. The square's sides stay axis-aligned because Create does not use the
            // angle.
            var newX = Math.Round(x * Math.Cos(rotationAngle) - Math.Sin(rotationAngle) * y, 4);
            var newY = Math.Round(x * Math.Sin(rotationAngle) + Math.Cos(rotationAngle) * y, 4);

            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);

            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // The corners run top-left, top-right, bottom-right, bottom-left; for center (5,5),
            // size 2 and zero offset that is (4,6), (6,6), (6,4), (4,4).
            pdfCanvas.MoveTo(x - offset.GetX() - size / 2, y - offset.GetY() + size / 2)
                .LineTo(x - offset.GetX() + size / 2, y - offset.GetY() + size / 2)
                .LineTo(x - offset.GetX() + size / 2, y - offset.GetY() - size / 2)
                .LineTo(x - offset.GetX() - size / 2, y - offset.GetY() - size / 2)
                .ClosePath();
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
        }

        public PdfPoint GetEndPoint()
        {
            return new PdfPoint(x, y);
        }

        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            x *= scalingFactor;
            y *= scalingFactor;
            size *= scalingFactor;
        }
    }
}
