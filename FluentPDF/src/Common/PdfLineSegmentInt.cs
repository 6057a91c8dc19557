namespace FluentPDF.Common
{
    /// <summary>
    /// A segment between two integer points, as the no-overlap solver takes them.
    /// </summary>
    public class PdfLineSegmentInt
    {
        public PdfPointInt Point1 { get; }

        public PdfPointInt Point2 { get; }

        public PdfLineSegmentInt(PdfPointInt point1, PdfPointInt point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        /// <summary>
        /// Rounds each point of the segment to the nearest integer.
        /// </summary>
        public PdfLineSegmentInt(PdfLineSegment lineSegment)
            : this(new PdfPointInt(lineSegment.Point1), new PdfPointInt(lineSegment.Point2))
        {
        }
    }
}
