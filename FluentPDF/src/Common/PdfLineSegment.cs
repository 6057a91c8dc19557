using System;

namespace FluentPDF.Common
{
    /// <summary>
    /// A straight segment between two points. Operations change this instance and its points and
    /// return it for chaining; call DeepCopy first when the original must stay unchanged.
    /// </summary>
    public class PdfLineSegment : IBoundingBox
    {
        public PdfPoint Point1 { get; }

        public PdfPoint Point2 { get; }

        public PdfLineSegment(PdfPoint point1, PdfPoint point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        public PdfLineSegment DeepCopy()
        {
            return new PdfLineSegment(Point1.DeepCopy(), Point2.DeepCopy());
        }

        /// <summary>
        /// Unit vector from Point1 to Point2.
        /// </summary>
        public PdfPoint GetDirection()
        {
            return new PdfPoint(Point1, Point2).ConvertToUnitVector();
        }

        public PdfPoint GetCenter()
        {
            return Point1.DeepCopy().Add(Point2).Scale(0.5);
        }

        /// <summary>
        /// Unit vector perpendicular to the segment, pointing from its line toward the point.
        /// </summary>
        public PdfPoint GetDirectionTowardPoint(PdfPoint point)
        {
            var direction = GetDirection();
            var toPoint = new PdfPoint(Point1, point);
            return toPoint.Subtract(direction.Scale(toPoint.DotProduct(direction))).ConvertToUnitVector();
        }

        public PdfLineSegment Add(PdfPoint offset)
        {
            Point1.Add(offset);
            Point2.Add(offset);
            return this;
        }

        public PdfLineSegment Subtract(PdfPoint offset)
        {
            Point1.Subtract(offset);
            Point2.Subtract(offset);
            return this;
        }

        public PdfLineSegment Scale(double scalingFactor)
        {
            Point1.Scale(scalingFactor);
            Point2.Scale(scalingFactor);
            return this;
        }

        /// <summary>
        /// Moves the segment sideways by the offset; positive offsets move toward the
        /// counter-clockwise perpendicular of its direction (up, for a segment running right).
        /// </summary>
        public PdfLineSegment Offset(double offset)
        {
            return Add(GetDirection().GetPerpendicularCounterClockwise().Scale(offset));
        }

        /// <summary>
        /// Rotates both points about the centre by the angle of the direction vector.
        /// </summary>
        public PdfLineSegment RotateAroundPoint(PdfPoint center, PdfPoint direction)
        {
            var origin = center.DeepCopy();
            var angle = direction.GetAngle();
            Point1.Subtract(origin).Rotate(angle).Add(origin);
            Point2.Subtract(origin).Rotate(angle).Add(origin);
            return this;
        }

        public PdfPoint LeftLowerCorner()
        {
            return Point1.DeepCopy().MinimumSize(Point2);
        }

        public PdfPoint RightTopCorner()
        {
            return Point1.DeepCopy().MaximumSize(Point2);
        }
    }
}
