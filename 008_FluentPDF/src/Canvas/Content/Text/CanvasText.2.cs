using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Canvas.Content.Text
{
    internal partial class CanvasText
    {
        /// <summary>
        /// The box of the unrotated text: its width and height from GetSize, shifted left by the
        /// width (right aligned) or half of it (centred) from the anchor.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            var size = GetSize();
            var shift = textAlignment == HorizontalAlignment.Right ? size.GetX()
                : textAlignment == HorizontalAlignment.Center ? size.GetX() / 2 : 0;
            return new PdfPoint(textLocation.GetX() - shift, textLocation.GetY());
        }

        public PdfPoint RightTopCorner()
        {
            return LeftLowerCorner().Add(GetSize());
        }
    }
}
