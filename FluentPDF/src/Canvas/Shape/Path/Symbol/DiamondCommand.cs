/*
 * Draws a diamond symbol centered on a point as one closed four-sided path on an iText PdfCanvas.
 * The center and size can be moved, rotated about the origin or scaled before Create emits the
 * path, and Create subtracts the offset it is given from every vertex.
 */
using System;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal class DiamondCommand : IPathCommand
    {
        private double x;
        private double y;
        private double size;

        public DiamondCommand(double x, double y, double size)
        {
            this.x = x;
            this.y = y;
            this.size = size;
        }

        /// <summary>
        /// The bounding box spans size/2 each way from the center; for center (10,10) and size 4 it
        /// runs from (8,8) to (12,12).
        /// </summary>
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
            // This rotates the center about the origin, not about itself, and rounds to 4 decimals
            // so that (1,0) turned by π/2 gives exactly (0,1). Only the center moves, so the
            // diamond's own orientation is unchanged.
            var newX = Math.Round(x * Math.Cos(rotationAngle) - Math.Sin(rotationAngle) * y, 4);
            var newY = Math.Round(x * Math.Sin(rotationAngle) + Math.Cos(rotationAngle) * y, 4);

            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);

            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // The vertices go left, top, right and bottom, each size/2 from the center, and then
            // ClosePath joins bottom back to left.
            pdfCanvas.MoveTo(x - offset.GetX() - size / 2, y - offset.GetY())
                .LineTo(x - offset.GetX(), y - offset.GetY() + size / 2)
                .LineTo(x - offset.GetX() + size / 2, y - offset.GetY())
                .LineTo(x - offset.GetX(), y - offset.GetY() - size / 2)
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
