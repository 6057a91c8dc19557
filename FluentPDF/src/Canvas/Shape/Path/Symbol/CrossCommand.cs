/*
 * Draws an X symbol: the two diagonals of a size-wide square centered at x, y, emitted relative to
 * the given offset. The bounding box is that square; Rotate moves only the center about the
 * origin, so the X itself never tilts.
 */
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal class CrossCommand : IPathCommand
    {
        private double x;
        private double y;
        private double size;

        public CrossCommand(double x, double y, double size)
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

        /// <summary>
        /// Same counterclockwise rotation about the origin and four-decimal rounding as
        /// PathCommand.RotatePoint; size is unchanged.
        /// </summary>
        public IPathCommand Rotate(double rotationAngle)
        {
            var newX = System.Math.Round((x * System.Math.Cos(rotationAngle)) - (System.Math.Sin(rotationAngle) * y), 4);
            var newY = System.Math.Round((x * System.Math.Sin(rotationAngle)) + (System.Math.Cos(rotationAngle) * y), 4);

            x = System.Math.Round(newX, 4);
            y = System.Math.Round(newY, 4);

            return this;
        }
        
        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // Two MoveTo and LineTo pairs make separate subpaths that are not joined. Size 4 at
            // (10,10) with zero offset gives (8,8) to (12,12) and (8,12) to (12,8).
            pdfCanvas.MoveTo(x - offset.GetX() - size / 2, y - offset.GetY() - size / 2)
                .LineTo(x - offset.GetX() + size / 2, y - offset.GetY() + size / 2)
                .MoveTo(x - offset.GetX() - size / 2, y - offset.GetY() + size / 2)
                .LineTo(x - offset.GetX() + size / 2, y - offset.GetY() - size / 2);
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

        /// <summary>
        /// Center and size scale together, so the cross keeps its shape relative to the origin.
        /// </summary>
        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            x *= scalingFactor;
            y *= scalingFactor;
            size *= scalingFactor;
        }
    }
}
