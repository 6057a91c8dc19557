/*
 * Draws a straight segment to a target point and, once the path is drawn, a filled arrow head
 * there that points along the line from a stored start point. Create must run before
 * FinishDrawing. Create sets endPoint and moves the start point into the same offset frame.
 * FinishDrawing then takes the angle between the two points and draws the head with the builder's
 * arrow color and this command's own size. Translation, rotation and scaling act on the start
 * point as well, so that angle stays correct.
 */
using System;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class ArrowToCommand : IPathCommand
    {
        private readonly PathBuilder pathBuilder;

        private double x;
        private double y;
        private double arrowSize;
        private readonly PdfPoint startPoint;
        private PdfPoint endPoint;

        public ArrowToCommand(
            PathBuilder pathBuilder, double x, double y, PdfPoint startPoint,
            double arrowSize
        )
        {
            this.pathBuilder = pathBuilder;
            this.x = x;
            this.y = y;
            this.startPoint = startPoint;
            this.arrowSize = arrowSize;
        }

        public PdfPoint LeftLowerCorner()
        {
            // Only the target counts toward the bounds; the start point is where the previous
            // command ended.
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
            // Subtracting the negated offset moves the start point by the same amount as the
            // target.
            startPoint.Subtract(new PdfPoint(-inputX, -inputY));

            return this;
        }

        public IPathCommand Translate(PdfPoint point)
        {
            return Translate(point.GetX(), point.GetY());
        }

        public IPathCommand Rotate(double rotationAngle)
        {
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

            var startX = startPoint.GetX();
            var startY = startPoint.GetY();
            // Subtracting the difference between the old start and the rotated start leaves the
            // rotated start. For example, (1, 0) turned by π/2 becomes (0, 1); the difference is
            // (1, -1), and (1, 0) minus (1, -1) is (0, 1).
            startPoint.Subtract(new PdfPoint(
                startX - Math.Round(
                    startX * Math.Cos(rotationAngle) -
                    Math.Sin(rotationAngle) * startY, 4
                ),
                startY - Math.Round(
                    startX * Math.Sin(rotationAngle) +
                    Math.Cos(rotationAngle) * startY, 4
                )
            ));

            return this;
        }

        public void Create(
            PdfCanvas pdfCanvas, PdfPoint offset
        )
        {
            startPoint.Subtract(offset);
            endPoint = new PdfPoint(
                x, y
            ).Subtract(offset);

            pdfCanvas.LineTo(
                endPoint.GetX(),
                endPoint.GetY()
            );
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
            // The angle of the vector from the start point to the end point gives the direction of
            // the head.
            var rotation = endPoint.DeepCopy()
                .Subtract(startPoint).GetAngle();

            Structure.Common.Arrow.Arrow.Head(
                pdfCanvas, endPoint, rotation, pathBuilder.GetArrowColor(),
                arrowSize
            );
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

        public void ScaleEverythingExceptFontSize(
            double scalingFactor
        )
        {
            x *= scalingFactor;
            y *= scalingFactor;
            // The head size is scaled with the coordinates so the arrow stays in proportion.
            arrowSize *= scalingFactor;
            startPoint.Scale(scalingFactor);
            // endPoint stays null until Create has run, hence the null-conditional call.
            endPoint?.Scale(scalingFactor);
        }
    }
}
