// Stands in for iText 7 (not served here): fonts, handed on to iTextSharp's BaseFont.
using iTextSharp.text.pdf;

namespace iText.Kernel.Font
{
    /// <summary>A font the document draws text with.</summary>
    public class PdfFont
    {
        internal readonly BaseFont BaseFont;

        internal PdfFont(BaseFont baseFont)
        {
            BaseFont = baseFont;
        }

        /// <summary>Width of the text in points at the font size.</summary>
        public float GetWidth(string text, float fontSize)
        {
            return string.IsNullOrEmpty(text) ? 0 : BaseFont.GetWidthPoint(text, fontSize);
        }

        internal static readonly PdfFont Helvetica = new PdfFont(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED));
    }

    public static class PdfFontFactory
    {
        /// <summary>Loads a TrueType or OpenType font file with the encoding, embedded or not.</summary>
        public static PdfFont CreateFont(string fontProgram, string encoding, bool embedded)
        {
            return new PdfFont(BaseFont.CreateFont(fontProgram, encoding, embedded));
        }
    }
}
