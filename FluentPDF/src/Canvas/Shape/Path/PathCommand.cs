/*
 * Holds one path step, whose kind is chosen by the last fluent setter among MoveTo, LineTo,
 * Circle, Arc and Close, in shared x, y, radius and angle fields. Every other member switches on
 * that kind: the corner methods give a bounding box, Translate, Rotate and Scale change the stored
 * geometry, and Create emits iText canvas operations with the given offset subtracted. Angles are
 * radians.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal class PathCommand : IBoundingBox, IFluentInterface, IScale
    {
        private PDFPathCommand pdfPathCommand;
        private double x;
        private double y;
        private double radius;
        private double startAngle;
        private double endAngle;

        /// <summary>
        /// MoveTo and LineTo give their point, a circle its center minus the radius on both axes,
        /// and an arc its center plus the smallest offsets among its end and quarter-turn points.
        /// Close has no extent and returns null, so callers folding boxes must allow for that.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                    return new PdfPoint(x, y);
                case PDFPathCommand.LineTo:
                    return new PdfPoint(x, y);
                case PDFPathCommand.Arc:
                    var cornersArc = GetArcCorners();
                    var cornerArc = new PdfPoint(cornersArc.Min(x => x.GetX()), cornersArc.Min(x => x.GetY()));
                    return new PdfPoint(x + cornerArc.GetX(), y + cornerArc.GetY());
                case PDFPathCommand.Circle:
                    return new PdfPoint(x, y).Translate(new PdfPoint(-radius, -radius));
                case PDFPathCommand.Close:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        public PdfPoint RightTopCorner()
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                    return new PdfPoint(x, y);
                case PDFPathCommand.LineTo:
                    return new PdfPoint(x, y);
                case PDFPathCommand.Arc:
                    var cornersArc = GetArcCorners();
                    var cornerArc = new PdfPoint(cornersArc.Max(x => x.GetX()), cornersArc.Max(x => x.GetY()));
                    return new PdfPoint(x + cornerArc.GetX(), y + cornerArc.GetY());
                case PDFPathCommand.Circle:
                    return new PdfPoint(x, y).Translate(new PdfPoint(radius, radius));
                case PDFPathCommand.Close:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Angles stay as they are, since uniform scaling keeps them; center and radius scale
        /// together.
        /// </summary>
        public void Scale(double scalingFactor)
        {
            x *= scalingFactor;
            y *= scalingFactor;
            radius *= scalingFactor;
        }

        /// <summary>
        /// Setters overwrite only the fields their kind uses; a reused command keeps stale values
        /// in the rest, and Close keeps x and y.
        /// </summary>
        internal PathCommand MoveTo(double inputX, double inputY)
        {
            pdfPathCommand = PDFPathCommand.MoveTo;
            x = inputX;
            y = inputY;

            return this;
        }

        internal PathCommand LineTo(double inputX, double inputY)
        {
            pdfPathCommand = PDFPathCommand.LineTo;
            x = inputX;
            y = inputY;

            return this;
        }
        
        internal PathCommand Circle(double inputX, double inputY, double inputRadius)
        {
            pdfPathCommand = PDFPathCommand.Circle;
            x = inputX;
            y = inputY;
            radius = inputRadius;

            return this;
        }

        internal PathCommand Arc(double inputX, double inputY, double inputRadius, double inputStartAngle, double inputEndAngle)
        {
            pdfPathCommand = PDFPathCommand.Arc;
            x = inputX;
            y = inputY;
            radius = inputRadius;
            startAngle = inputStartAngle;
            endAngle = inputEndAngle;

            return this;
        }

        internal PathCommand Close()
        {
            pdfPathCommand = PDFPathCommand.Close;

            return this;
        }

        /// <summary>
        /// Moves only the point or center; radius and angles do not change under a shift.
        /// </summary>
        internal void Translate(double inputX, double inputY)
        {
            x += inputX;
            y += inputY;
        }

        /// <summary>
        /// Rotation is about the coordinate origin, not the command's own point. An arc also adds
        /// the angle to its start and end so it keeps its place on the turned circle; a circle only
        /// needs its center moved.
        /// </summary>
        internal void Rotate(double rotationAngle)
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                case PDFPathCommand.LineTo:
                    RotatePoint(rotationAngle);
                    break;
                case PDFPathCommand.Arc:
                    RotatePoint(rotationAngle);
                    startAngle += rotationAngle;
                    endAngle += rotationAngle;
                    break;
                case PDFPathCommand.Circle:
                    RotatePoint(rotationAngle);
                    break;
                case PDFPathCommand.Close:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Stored coordinates stay absolute; the canvas receives them relative to offset.
        /// </summary>
        internal void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                    pdfCanvas.MoveTo(x - offset.GetX(), y - offset.GetY());
                    break;
                case PDFPathCommand.LineTo:
                    pdfCanvas.LineTo(x - offset.GetX(), y - offset.GetY());
                    break;
                case PDFPathCommand.Arc:
                    // A line to the arc's start point on the circle first joins it to the current
                    // point, since the Bézier pieces below begin there.
                    pdfCanvas.LineTo(x - offset.GetX() + (Math.Cos(startAngle) * radius), y - offset.GetY() + (Math.Sin(startAngle) * radius));
                    
                    // iText's BezierArc takes the circle's bounding square plus start angle and
                    // sweep in degrees, hence ×180/π: a start of π/2 becomes 90°. Each returned
                    // array holds one cubic piece's start point and three further points.
                    var arcs = PdfCanvas.BezierArc(x - radius - offset.GetX(), y - radius - offset.GetY(), x + radius - offset.GetX(), y + radius - offset.GetY(), startAngle * 180 / Math.PI, (endAngle - startAngle) * 180 / Math.PI);

                    if (arcs.Count == 0)
                        break;
                    
                    foreach (var arc in arcs)
                    {
                        // Indexes 0 and 1 are the piece's start, already the current point, so
                        // only the control points and end go out.
                        pdfCanvas.CurveTo(arc[2], arc[3], arc[4], arc[5], arc[6], arc[7]);
                    }
                    break;
                case PDFPathCommand.Circle:
                    pdfCanvas.Circle(x - offset.GetX(), y - offset.GetY(), radius);
                    break;
                case PDFPathCommand.Close:
                    pdfCanvas.ClosePath();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Points relative to the center: both ends plus each axis extreme crossed between them, so
        /// their min and max give a tight box. Radius 2 from 0 to π: start 1, end 2, points (2,0),
        /// about (-2,0), (0,2), (-2,0), giving x -2..2 and y 0..2. An end lying exactly on a
        /// quarter turn is still covered by the end points.
        /// </summary>
        private List<PdfPoint> GetArcCorners()
        {
            // Indexes of the quarter turns strictly between the ends; for 0.1 to 3.5 rad, i runs
            // 1..2, adding the points at 90° and 180°. Floor rounds down, so negative
            // angles bracket the same way.
            var start = (int)Math.Floor(Math.Min(startAngle, endAngle) / (Math.PI / 2)) + 1;
            var end = (int)Math.Floor(Math.Max(startAngle, endAngle) / (Math.PI / 2));
            
            List<PdfPoint> points = new List<PdfPoint>
            {
                new PdfPoint(Math.Cos(startAngle) * radius, Math.Sin(startAngle) * radius),
                new PdfPoint(Math.Cos(endAngle) * radius, Math.Sin(endAngle) * radius)
            };
            
            for (var i = start; i <= end; i++)
            {
                var value = i * Math.PI / 2;
                
                points.Add(new PdfPoint(Math.Cos(value) * radius, Math.Sin(value) * radius));
            }

            return points;
        }
        
        /// <summary>
        /// Counterclockwise about the origin, rounded to four decimals so values like cos(π/2) ≈
        /// 6e-17 become 0: (1, 0) by π/2 gives (0, 1). Each call rounds again, so repeated
        /// rotations can drift by up to 0.00005 per step.
        /// </summary>
        public void RotatePoint(double angle)
        {
            var newX = Math.Round(x * Math.Cos(angle) - Math.Sin(angle) * y, 4);
            var newY = Math.Round(x * Math.Sin(angle) + Math.Cos(angle) * y, 4);
            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);
        }
    }
}
