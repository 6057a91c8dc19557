/*
 * Draws a five-pointed star symbol around a center point as one closed ten-vertex path on an iText
 * PdfCanvas. Only the center and size are stored, and Create derives all vertices from them and
 * the offset it is given each time it runs. It places the vertices using PdfPoint.Rotate about the
 * offset-adjusted center. Translate, Rotate and the scaling methods change the stored center and
 * size in place, as in the other symbol commands.
 */
using System;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal class StarCommand : IPathCommand
    {
        private double x;
        private double y;
        private double size;

        public StarCommand(double x, double y, double size)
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
            var newX = Math.Round(x * Math.Cos(rotationAngle) - Math.Sin(rotationAngle) * y, 4);
            var newY = Math.Round(x * Math.Sin(rotationAngle) + Math.Cos(rotationAngle) * y, 4);

            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);

            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            var center = new PdfPoint(x - offset.GetX(), y - offset.GetY());
            // p1 is the top tip, size/2 above the center. p2 to p5 are turned by multiples of 0.4π
            // (72°) to give the other four tips, each rotation starting from a DeepCopy of p1.
            var p1 = new PdfPoint(x - offset.GetX(), y - offset.GetY() + size / 2);
            var p2 = p1.DeepCopy().Rotate(center, Math.PI * 0.4);
            var p3 = p1.DeepCopy().Rotate(center, Math.PI * 0.8);
            var p4 = p1.DeepCopy().Rotate(center, Math.PI * 1.2);
            var p5 = p1.DeepCopy().Rotate(center, Math.PI * 1.6);
            // The inner point sits below the center at size/2.6/2; for size 10 the tips are 5 from
            // the center and the inner points about 1.92. Lying opposite the top tip, p and its
            // rotations fall between neighbouring tips.
            var p = new PdfPoint(x - offset.GetX(), y - offset.GetY() - size / 2.6 / 2);
            var pp1 = p.DeepCopy().Rotate(center, Math.PI * 0.4);
            var pp2 = p.DeepCopy().Rotate(center, Math.PI * 0.8);
            var pp3 = p.DeepCopy().Rotate(center, Math.PI * 1.2);
            var pp4 = p.DeepCopy().Rotate(center, Math.PI * 1.6);

            // Tips and inner points alternate, so each tip is joined through the inner point lying
            // between it and the next tip, and ClosePath joins pp2 back to p1.
            pdfCanvas.MoveTo(p1.GetX(), p1.GetY())
                .LineTo(pp3.GetX(), pp3.GetY())
                .LineTo(p2.GetX(), p2.GetY())
                .LineTo(pp4.GetX(), pp4.GetY())
                .LineTo(p3.GetX(), p3.GetY())
                .LineTo(p.GetX(), p.GetY())
                .LineTo(p4.GetX(), p4.GetY())
                .LineTo(pp1.GetX(), pp1.GetY())
                .LineTo(p5.GetX(), p5.GetY())
                .LineTo(pp2.GetX(), pp2.GetY())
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
