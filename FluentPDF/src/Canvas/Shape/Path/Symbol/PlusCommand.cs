/*
 * Draws a plus symbol as two separate line segments crossing at a center point on an iText
 * PdfCanvas. Like the other symbol commands it keeps only center and size. Translate, Rotate and
 * the scaling methods change these in place before Create writes the path with the given offset
 * subtracted.
 */
using System;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal class PlusCommand : IPathCommand
    {
        private double x;
        private double y;
        private double size;

        public PlusCommand(double x, double y, double size)
        {
            this.x = x;
            this.y = y;
            this.size = size;
        }

        /// <summary>
        /// The box touches the four segment ends, since each arm reaches size/2 from the center.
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
            var newX = Math.Round(x * Math.Cos(rotationAngle) - Math.Sin(rotationAngle) * y, 4);
            var newY = Math.Round(x * Math.Sin(rotationAngle) + Math.Cos(rotationAngle) * y, 4);

            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);

            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // The horizontal segment comes first, then MoveTo starts the vertical one so the two
            // are not joined. There is no ClosePath, so the path is open lines only.
            pdfCanvas.MoveTo(x - offset.GetX() - size / 2, y - offset.GetY())
                .LineTo(x - offset.GetX() + size / 2, y - offset.GetY())
                .MoveTo(x - offset.GetX(), y - offset.GetY() + size / 2)
                .LineTo(x - offset.GetX(), y - offset.GetY() - size / 2);
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
        }

        public PdfPoint GetEndPoint()
        {
            return new PdfPoint(x, y);
        }

        /// <summary>
        /// No font is involved, so both scaling methods scale center and size alike; for example,
        /// center (10,4) and size 2 with factor 2 become center (20,8) and size 4.
        /// </summary>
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
