/*
 * Represents one circular arc in a path, stored as a center, a radius and start and end angles in
 * radians. Translation moves the center. Rotation turns the center about the origin and adds the
 * same angle to both arc angles. Scaling changes the center and radius but not the angles. Create
 * draws a straight line from the current point to the arc start, then appends the Bézier curves
 * iText computes for the arc, shifted back by the offset. Bounds come from GetArcCorners, whose
 * points are relative to the center; the corner methods add the center to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class ArcCommand : IPathCommand
    {
        private double x;

        private double y;
        private double radius;
        private double startAngle;
        private double endAngle;

        public ArcCommand(
            double x, double y, double radius, double startAngle,
            double endAngle
        )
        {
            this.x = x;
            this.y = y;
            this.radius = radius;
            this.startAngle = startAngle;
            this.endAngle = endAngle;
        }

        public PdfPoint LeftLowerCorner()
        {
            // The lower corner takes the smallest x and the smallest y separately over the arc's
            // end points and any axis crossings between them, then moves that point from
            // center-relative to absolute coordinates.
            var points = GetArcCorners();

            var min = new PdfPoint(
                points.Min(x => x.GetX()), points.Min(x => x.GetY())
            );

            return new PdfPoint(
                this.x + min.GetX(), y + min.GetY()
            );
        }

        public PdfPoint RightTopCorner()
        {
            // This works like the lower corner but uses maxima. For example, an arc from 0.5 to
            // 2.0 rad passes the crossing at π/2, so the top edge is the center y plus the radius.
            var points = GetArcCorners();

            var max = new PdfPoint(
                points.Max(x => x.GetX()), points.Max(x => x.GetY())
            );

            return new PdfPoint(
                this.x + max.GetX(), y + max.GetY()
            );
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
            // The center turns about the origin with the usual rotation matrix and is rounded to 4
            // decimals, so rotating (1, 0) by π/2 gives (0, 1) rather than a tiny nonzero x.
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

            // Adding the rotation to both angles keeps the arc facing the same way relative to its
            // moved center.
            startAngle += rotationAngle;
            endAngle += rotationAngle;
            return this;
        }

        public void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            // This line joins the end of the previous command to the arc's start point on the
            // circle; without it the arc would not connect to what came before.
            pdfCanvas.LineTo(
                x - offset.GetX() + Math.Cos(startAngle) * radius,
                y - offset.GetY() + Math.Sin(startAngle) * radius
            );

            // BezierArc takes the circle's bounding square and two angles in degrees, the second
            // being the sweep, so the radian angles are converted here.
            var arcs = PdfCanvas
                .BezierArc(
                    x - radius - offset.GetX(), y - radius - offset.GetY(),
                    x + radius - offset.GetX(), y + radius - offset.GetY(),
                    startAngle * 180.0 / Math.PI,
                    (endAngle - startAngle) * 180.0 / Math.PI
                );

            if (arcs.Count == 0)
            {
                return;
            }

            // Each array holds a segment's start point, two control points and its end point.
            // Indices 2 to 7 go to CurveTo, and the start is skipped because the path is already
            // there.
            foreach (var points in arcs)
            {
                pdfCanvas.CurveTo(
                    points[2], points[3], points[4],
                    points[5], points[6], points[7]
                );
            }
        }

        public void FinishDrawing(PdfCanvas pdfCanvas)
        {
        }

        public PdfPoint GetEndPoint()
        {
            // This is the point on the circle at endAngle, without rounding. With center (0, 0),
            // radius 2 and endAngle π/2, it gives x of about 1e-16 and y of 2.
            return
                new PdfPoint(
                    x, y
                ).Add(
                    new PdfPoint(
                        Math.Cos(endAngle),
                        Math.Sin(endAngle)
                    ).Scale(radius)
                );
        }

        /// <summary>
        /// Font size plays no part in an arc, so both scaling entry points do the same work.
        /// </summary>
        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            // The angles are left alone because a uniform scale does not change them.
            x *= scalingFactor;
            y *= scalingFactor;
            radius *= scalingFactor;
        }

        /// <summary>
        /// Computes the arc corners of the arc.
        /// The PdfPoints are determined using the Cosines and the Sines of the
        /// radius for each angle section of the arc (π / 2)
        /// </summary>
        /// <returns>List of PdfPoints.</returns>
        private List<PdfPoint> GetArcCorners()
        {
            // These are the indices of the multiples of π/2 above the smaller angle and up to the
            // larger one. For 0.5 and 2.0 rad, start is floor(0.318) + 1 = 1 and end is
            // floor(1.273) = 1, so only π/2 is added.
            var start = (int) Math.Floor(
                            Math.Min(startAngle, endAngle) / (Math.PI / 2)
                        ) + 1;
            var end = (int) Math.Floor(
                          Math.Max(startAngle, endAngle) / (Math.PI / 2)
                      );

            // Both end points of the arc are candidates whatever the axis crossings, and a loop
            // with start above end adds nothing more.
            var points = new List<PdfPoint>
            {
                new PdfPoint(
                    Math.Cos(startAngle) * radius, Math.Sin(startAngle) * radius
                ),
                new PdfPoint(
                    Math.Cos(endAngle) * radius, Math.Sin(endAngle) * radius
                )
            };

            for (var i = start; i <= end; i++)
            {
                var angle = i * Math.PI / 2;
                points.Add(
                    new PdfPoint(
                        Math.Cos(angle) * radius, Math.Sin(angle) * radius
                    )
                );
            }

            return points;
        }
    }
}
