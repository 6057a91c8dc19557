// Stands in for iText 7 (not served here): extended graphics state (opacity).
using iTextSharp.text.pdf;

namespace iText.Kernel.Pdf.Extgstate
{
    public class PdfExtGState
    {
        internal readonly PdfGState State = new PdfGState();

        public PdfExtGState SetFillOpacity(float fillOpacity)
        {
            State.FillOpacity = fillOpacity;
            return this;
        }

        public PdfExtGState SetStrokeOpacity(float strokeOpacity)
        {
            State.StrokeOpacity = strokeOpacity;
            return this;
        }
    }
}
