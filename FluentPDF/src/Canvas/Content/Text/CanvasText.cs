/*
 * Draws one or more lines of text at an anchor on a PdfCanvas in the regular font, with a given
 * colour, size and alignment, and can rotate the text about the anchor. Lines sit 1.5 × fontSize
 * apart, and the first is placed highest, so the last baseline lands on the anchor's Y. Right and
 * centre alignment move each line left by its full or half width, then move back, so every line
 * measures from the same anchor. GetSize and the corner methods give an estimated unrotated box.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Content.Text
{
    internal partial class CanvasText : IBoundingBox
    {
        private readonly iText.Kernel.Font.PdfFont font = Fonts.Regular;
        private readonly float fontSize;
        private readonly DeviceRgb color;
        private readonly HorizontalAlignment textAlignment;
        private readonly double? angle;
        private readonly PdfCanvas pdfCanvas;
        private readonly PdfPoint textLocation;
        private readonly string text;

        internal CanvasText(
            PdfCanvas pdfCanvas, 
            PdfPoint textLocation,
            string text,
            FluentPDF.Enum.Color color,
            double fontSize,
            HorizontalAlignment textAlignment = HorizontalAlignment.Left,
            double? angle = default)
        {
            this.pdfCanvas = pdfCanvas;
            this.textLocation = textLocation;
            this.text = text;
            this.textAlignment = textAlignment;
            this.angle = angle;
            // The enum colour is converted once here, so Create can set it directly.
            this.color = Conversion.Color(color);
            this.fontSize = (float)fontSize;
        }
        
        internal void Create()
        {
            // Null or empty text draws nothing, and no graphics state is saved.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            var newLine = new[] { Environment.NewLine, "\n" };
            var stringLines = text.Split(newLine, StringSplitOptions.None);

            // SaveState and RestoreState wrap the rotation and text state, so nothing leaks into
            // later drawing on the canvas.
            pdfCanvas.SaveState();
            if (angle.HasValue)
            {
                // Rotates about the anchor itself, so the text turns in place instead of around
                // the page origin.
                AffineTransform transform = AffineTransform.GetRotateInstance((float)angle.Value, textLocation.GetX(), textLocation.GetY());
                pdfCanvas.ConcatMatrix(transform);
            }

            pdfCanvas.BeginText()
                .SetFontAndSize(font, fontSize)
                .SetColor(color, true);

            // For three lines at size 10, the first baseline is 30 above the anchor, and the next
            // ones fall at +15 and +0.
            pdfCanvas.MoveText(textLocation.GetX(), textLocation.GetY() + ((stringLines.Length - 1) * fontSize * 1.5f));

            foreach (var lineSegment in stringLines)
            {
                if (textAlignment == HorizontalAlignment.Right)
                {
                    // MoveText is relative to the start of the current line, so this shift moves
                    // the line's start without any gap after earlier text.
                    pdfCanvas.MoveText(-GetTextWidth(lineSegment), 0);
                }

                if (textAlignment == HorizontalAlignment.Center)
                {
                    pdfCanvas.MoveText(-(GetTextWidth(lineSegment) / 2), 0);
                }

                pdfCanvas.ShowText(lineSegment);
                pdfCanvas.MoveText(0, -fontSize * 1.5);

                if (textAlignment == HorizontalAlignment.Right)
                {
                    // Undoes the alignment shift, so the next line measures from the anchor's X
                    // again.
                    pdfCanvas.MoveText(GetTextWidth(lineSegment), 0);
                }

                if (textAlignment == HorizontalAlignment.Center)
                {
                    pdfCanvas.MoveText(GetTextWidth(lineSegment) / 2, 0);
                }
            }

            pdfCanvas.EndText();
            pdfCanvas.RestoreState();
        }

        public float GetTextWidth(string textString)
        {
            // Measures with Fonts.Regular, the same font the text is drawn in.
            return Fonts.Regular.GetWidth(textString, fontSize);
        }

        public PdfPoint GetSize()
        {
            double width = 0;
            var newLine = new[] { Environment.NewLine, "\n" };
            var stringLines = text.Split(newLine, StringSplitOptions.None);
            
            // Find the max line width
            foreach (var textString in stringLines)
            {
                width = Math.Max(width, font.GetWidth(textString, fontSize));
            }

            width += (fontSize * 1.5);
            double height = stringLines.Length * fontSize * 1.5;

            return new PdfPoint(width, height);
        }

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
            // The upper right corner is the lower left corner moved by the full GetSize width and
            // height.
            return LeftLowerCorner().Add(GetSize());
        }
    }
}
