/*
 * Draws a downward-pointing triangle symbol, the mirror of the upward one, inside a size-by-size
 * box around a center point as a closed path on an iText PdfCanvas. Its center and size are
 * mutable state that Translate, Rotate and the scaling methods change in place before Create
 * writes the vertices.
 */
using System;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal class TriangleDownCommand : IPathCommand
    {
        private double x;
        private double y;
        private double size;

        public TriangleDownCommand(double x, double y, double size)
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
            // Rotation turns only the center about the origin, with results rounded to 4 decimals,
            // so the triangle still points down afterwards.
            var newX = Math.Round(x * Math.Cos(rotationAngle) - Math.Sin(rotationAngle) * y, 4);
            var newY = Math.Round(x * Math.Sin(rotationAngle) + Math.Cos(rotationAngle) * y, 4);

            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);

            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // The base corners sit on the top edge of the box and the apex at the bottom middle;
            // for center (10,10), size 4 and zero offset the vertices are (8,12), (10,8) and
            // (12,12).
            pdfCanvas.MoveTo(x - offset.GetX() - size / 2, y - offset.GetY() + size / 2)
                .LineTo(x - offset.GetX(), y - offset.GetY() - size / 2)
                .LineTo(x - offset.GetX() + size / 2, y - offset.GetY() + size / 2)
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
