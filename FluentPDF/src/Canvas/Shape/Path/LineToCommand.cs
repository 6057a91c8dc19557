/*
 * Adds a straight segment from the current point to a stored target point. That point is the
 * command's whole bounding box and its end point. Translation, rotation about the origin and
 * scaling all act on it, and Create draws to it minus the offset.
 */
using System;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class LineToCommand : IPathCommand
    {
        private double x;

        private double y;

        public LineToCommand(double x, double y)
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
            // This is the standard rotation about the origin, rounded to 4 decimals. For example,
            // (2, 0) turned by π/2 gives (0, 2), with the near-zero cosine term rounded away.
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

            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);

            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // The offset is subtracted from the stored coordinates, as in the Create methods of
            // the other commands.
            pdfCanvas.LineTo(x - offset.GetX(), y - offset.GetY());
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
            // A single point has nothing else to scale.
            x *= scalingFactor;
            y *= scalingFactor;
        }
    }
}
