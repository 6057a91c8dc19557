/*
 * Holds the colour, size and bold, italic and underline flags of a piece of text, and applies them
 * to an iText paragraph. The scaling factor set through IScaleCanvasObjects multiplies only the
 * font size, and only when Style runs, so it has to be set before styling.
 */
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Layout.Element;

namespace FluentPDF.Text.Style
{
    internal class TextStyle : IScaleCanvasObjects
    {
        /// <summary>
        /// Replaced rather than multiplied: calling ScaleEverything(0.5) twice on size 12 still
        /// gives 6.
        /// </summary>
        private float scaling = 1;

        internal FluentPDF.Enum.Color Color { get; set; } = FluentPDF.Enum.Color.Black;

        internal float Size { get; set; } = Conversion.FontSize(FluentPDF.Enum.FontSize.Normalsize);

        public TextStyle()
        {
        }

        public TextStyle(FluentPDF.Enum.Color color)
        {
            Color = color;
        }

        public TextStyle(FluentPDF.Enum.Color color, FluentPDF.Enum.FontSize size, bool isBold, bool isItalic,
            bool isUnderline)
        {
            Color = color;
            Size = Conversion.FontSize(size);
            IsBold = isBold;
            IsItalic = isItalic;
            IsUnderline = isUnderline;
        }

        internal bool IsBold { get; set; }

        internal bool IsItalic { get; set; }

        internal bool IsUnderline { get; set; }

        internal Paragraph Style(Paragraph paragraph)
        {
            paragraph.SetFontColor(Conversion.Color(Color))
                .SetFontSize(Size * scaling);
            // False flags do not remove bold, italic or underline already set on the paragraph.
            if (IsBold)
                paragraph.SetBold();
            if (IsItalic)
                paragraph.SetItalic();
            if (IsUnderline)
                paragraph.SetUnderline();
            return paragraph;
        }

        public void ScaleEverything(double scalingFactor)
        {
            scaling = (float)scalingFactor;
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
        }
    }
}
