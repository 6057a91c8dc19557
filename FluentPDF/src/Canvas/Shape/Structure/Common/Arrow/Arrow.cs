/*
 * Static helpers that draw arrows directly onto a PDF canvas. Each arrow routine strokes a shaft
 * of width 1 in the given color, running backward from the head location along rotation + π, and
 * then fills one or two triangular heads through Head. Head places a triangle with its tip at the
 * given point and its base behind it along the rotation. One Head overload has a fixed size; the
 * other scales with a size argument. Rotations are angles in radians.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Structure.Common.Arrow
{
    internal static class Arrow
    {
        internal static void Default(
            PdfCanvas pdfCanvas, PdfPoint headLocation, double length,
            double rotation, FluentPDF.Enum.Color color
        )
        {
            // This is a unit vector pointing from the tip back along the shaft. For example,
            // rotation 0 gives (-1, 0), so the shaft extends to the left of a head that points
            // right.
            var direction = new PdfPoint(1, 0).Rotate(rotation + Math.PI);

            // Move 2 units away from the target to avoid overlap.
            var arrowStart = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(2));

            pdfCanvas.MoveTo(arrowStart.GetX(), arrowStart.GetY());
            pdfCanvas.SetLineWidth(1);

            var end = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(length));

            pdfCanvas.LineTo(end.GetX(), end.GetY());

            // The color is set before Stroke so the shaft is painted in it.
            pdfCanvas.SetStrokeColor(
                FluentPDF.Common.Conversion.Color(color)
            );

            pdfCanvas.Stroke();

            // The head is drawn after the stroke, as a separate filled path.
            Head(pdfCanvas, headLocation, rotation, color);
        }

        internal static void DoubleArrowHeadDefault(
            PdfCanvas pdfCanvas, PdfPoint headLocation, double length,
            double rotation, FluentPDF.Enum.Color color
        )
        {
            var direction = new PdfPoint(1, 0).Rotate(rotation + Math.PI);

            //move 2 units away from the target to avoid overlap
            var arrowStart = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(2));
            pdfCanvas.MoveTo(arrowStart.GetX(), arrowStart.GetY());
            pdfCanvas.SetLineWidth(1);

            var end = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(length));

            pdfCanvas.LineTo(end.GetX(), end.GetY());

            pdfCanvas.SetStrokeColor(
                FluentPDF.Common.Conversion.Color(color)
            );
            pdfCanvas.Stroke();
            Head(pdfCanvas, headLocation, rotation, color);

            // 6.26 is the depth of the fixed head, so the second head's tip sits at the base of
            // the first head.
            var b = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(6.26));
            Head(pdfCanvas, b, rotation, color);
        }

        internal static void TwoWay(
            PdfCanvas pdfCanvas, PdfPoint headLocation, double length,
            double rotation, FluentPDF.Enum.Color color
        )
        {
            var direction = new PdfPoint(1, 0).Rotate(rotation + Math.PI);

            // Move 2 units away from the target to avoid overlap.
            var arrowStart = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(2));

            pdfCanvas.MoveTo(arrowStart.GetX(), arrowStart.GetY());
            pdfCanvas.SetLineWidth(1);

            // p1 is the far end of the arrow, where the second head's tip goes.
            var p1 = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(length));

            // The shaft stops 2 units short of p1, mirroring the gap left at the first tip.
            var p2 = p1.DeepCopy()
                .Translate(direction.DeepCopy().Scale(-2));

            pdfCanvas.LineTo(p2.GetX(), p2.GetY());

            pdfCanvas.SetStrokeColor(
                FluentPDF.Common.Conversion.Color(color)
            );

            pdfCanvas.Stroke();

            Head(pdfCanvas, headLocation, rotation, color);

            // Turned by π, this head at the far end points away from the first one.
            Head(pdfCanvas, p1, rotation + Math.PI, color);
        }

        internal static void TwoWayCompression(
            PdfCanvas pdfCanvas, PdfPoint headLocation, double length,
            double rotation, FluentPDF.Enum.Color color
        )
        {
            var direction = new PdfPoint(1, 0).Rotate(rotation + Math.PI);

            // In this routine the shaft starts at the head location itself and runs the full
            // length.
            pdfCanvas.MoveTo(headLocation.GetX(), headLocation.GetY());
            pdfCanvas.SetLineWidth(1);

            var middle = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(length / 2));

            var end = headLocation.DeepCopy()
                .Translate(direction.DeepCopy().Scale(length)).DeepCopy();

            pdfCanvas.LineTo(end.GetX(), end.GetY());

            pdfCanvas.SetStrokeColor(
                FluentPDF.Common.Conversion.Color(color)
            );

            pdfCanvas.Stroke();

            // The two heads have opposite rotations and share their tip at the middle of the
            // shaft, with their bases facing the two ends.
            Head(pdfCanvas, middle, rotation, color);

            Head(pdfCanvas, middle, rotation + Math.PI, color);
        }

        public static void Head(
            PdfCanvas pdfCanvas, PdfPoint headLocation, double rotation,
            FluentPDF.Enum.Color color
        )
        {
            // These are the corner offsets relative to the tip for a head pointing along +x before
            // rotation: 6.26 deep and 4.56 wide at the base.
            var arrowCorners = new List<PdfPoint>
            {
                new PdfPoint(-6.26, 2.28),
                new PdfPoint(-6.26, -2.28)
            };

            pdfCanvas.MoveTo(headLocation.GetX(), headLocation.GetY());

            foreach (var corner in arrowCorners)
            {
                // Each corner is rotated about the origin first and only then moved to the tip, so
                // the triangle turns around its own tip.
                corner.Rotate(rotation)
                    .Translate(headLocation);
                pdfCanvas.LineTo(
                    corner.GetX(), corner.GetY()
                );
            }

            pdfCanvas.SetFillColor(
                FluentPDF.Common.Conversion.Color(color)
            );
            // Closing the path joins the second corner back to the tip, so Fill paints the whole
            // triangle.
            pdfCanvas.ClosePath();
            pdfCanvas.Fill();
        }

        public static void Head(
            PdfCanvas pdfCanvas, PdfPoint headLocation, double rotation,
            FluentPDF.Enum.Color color, double size
        )
        {
            // The width factor gives the same shape as the fixed overload; with size 6.26 the
            // corners come out at (-6.26, ±2.28).
            var arrowCorners = new List<PdfPoint>
            {
                new PdfPoint(-size, 0.3642172523961661 * size),
                new PdfPoint(-size, -0.3642172523961661 * size)
            };

            pdfCanvas.MoveTo(headLocation.GetX(), headLocation.GetY());

            foreach (var corner in arrowCorners)
            {
                corner.Rotate(rotation)
                    .Translate(headLocation);
                pdfCanvas.LineTo(
                    corner.GetX(), corner.GetY()
                );
            }

            pdfCanvas.SetFillColor(
                FluentPDF.Common.Conversion.Color(color)
            );
            pdfCanvas.ClosePath();
            pdfCanvas.Fill();
        }
    }
}
