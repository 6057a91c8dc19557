/*
 * Adds a full circle to a path, stored as a center and a radius. Translation, rotation about the
 * origin and scaling move the center, and scaling also changes the radius, so the bounds always
 * span the center plus or minus the radius. Create draws the circle at the center minus the
 * offset.
 */
using System;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class CircleCommand : IPathCommand
    {
        private double x;

        private double y;

        private double radius;

        public CircleCommand(double x, double y, double radius)
        {
            this.x = x;
            this.y = y;
            this.radius = radius;
        }

        public PdfPoint LeftLowerCorner()
        {
            // A circle's bounding box is its center shifted by the radius on both axes. For
            // example, center (10, 5) and radius 2 give (8, 3) here.
            return new PdfPoint(x, y)
                .Translate(new PdfPoint(-radius, -radius));
        }

        public PdfPoint RightTopCorner()
        {
            return new PdfPoint(x, y)
                .Translate(new PdfPoint(radius, radius));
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
            // Only the center turns about the origin, because a circle looks the same at every
            // angle.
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
            pdfCanvas.Circle(x - offset.GetX(), y - offset.GetY(), radius);
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
        }

        public PdfPoint GetEndPoint()
        {
            // The end point is the rightmost point of the circle, at angle zero.
            return new PdfPoint(
                x + radius, y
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
            radius *= scalingFactor;
        }
    }
}
