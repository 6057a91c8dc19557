/*
 * Translates the library's own enum values into the concrete values that iText and the layout code
 * need: RGB colours, font sizes, iText alignment values and paper sizes in millimetres. It also
 * estimates how much space a block of text takes up. Each mapping is a switch that builds a new
 * value on every call and throws ArgumentOutOfRangeException for any value it has no case for.
 * GetTextSize is an extension method on string: it splits the text into lines, measures each line
 * through GetTextWidth, and pairs the widest width with a height based on the line count. The
 * static fields are not readonly, so they are shared, mutable state across the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Enum;
using FluentPDF.Layer;
using iText.Kernel.Colors;
using iText.Layout.Properties;

namespace FluentPDF.Common
{
    internal static class Conversion
    {
        /// <summary>
        /// Static slot shared by every caller in the assembly; nothing in this class sets or reads
        /// it.
        /// </summary>
        internal static LastPageCanvasLayerIndexCounter LastPageCanvasLayerIndexCounter;
        /// <summary>
        /// Holds 72 / 25.4 ≈ 2.835, the number of PDF points in one millimetre (72 points per inch,
        /// 25.4 mm per inch). Multiplying a length in millimetres by it gives points, e.g. 10 mm ×
        /// 2.835 ≈ 28.35 pt.
        /// </summary>
        internal static double PointToMillimeter = 72.0 / 25.4;
        /// <summary>
        /// The same ratio cast once to float, for APIs that take float, so callers need no cast of
        /// their own.
        /// </summary>
        internal static float PointToMillimeterFloat = (float)(72.0 / 25.4);

        /// <summary>
        /// Returns a new DeviceRgb on every call with 0–255 components, so a caller may change the
        /// returned colour without affecting later calls.
        /// </summary>
        internal static DeviceRgb Color(Enum.Color color)
        {
            switch (color)
            {
                case Enum.Color.Black:          return new DeviceRgb(0, 0, 0);
                case Enum.Color.White:          return new DeviceRgb(255, 255, 255);
                case Enum.Color.PribeDex:       return new DeviceRgb(0, 85, 150);
                case Enum.Color.ToolTipBackground: return new DeviceRgb(250, 250, 215);

                case Enum.Color.Red:            return new DeviceRgb(255, 0, 0);
                case Enum.Color.Green:          return new DeviceRgb(0, 192, 0);
                case Enum.Color.Blue:           return new DeviceRgb(91, 155, 213);
                case Enum.Color.Cyan:           return new DeviceRgb(142, 170, 219);
                case Enum.Color.Magenta:        return new DeviceRgb(242, 26, 170);
                case Enum.Color.Yellow:         return new DeviceRgb(255, 255, 0);

                case Enum.Color.Gray:           return new DeviceRgb(166, 166, 166);
                case Enum.Color.DarkGray:       return new DeviceRgb(128, 128, 128);
                case Enum.Color.LightGray:      return new DeviceRgb(191, 191, 191);
                case Enum.Color.Brown:          return new DeviceRgb(237, 125, 49);
                case Enum.Color.Lime:           return new DeviceRgb(173, 235, 61);
                case Enum.Color.Olive:          return new DeviceRgb(156, 167, 13);
                case Enum.Color.Orange:         return new DeviceRgb(228, 142, 28);
                case Enum.Color.Pink:           return new DeviceRgb(252, 140, 167);
                case Enum.Color.Purple:         return new DeviceRgb(142, 28, 228);
                case Enum.Color.Teal:           return new DeviceRgb(67, 107, 221);
                case Enum.Color.Violet:         return new DeviceRgb(196, 72, 246);
                case Enum.Color.BlueSteel:      return new DeviceRgb(76, 89, 111);
                case Enum.Color.DarkGreen:      return new DeviceRgb(0, 50, 33);
                case Enum.Color.DarkBlue:       return new DeviceRgb(0, 0, 139);
                case Enum.Color.AquaMarine:     return new DeviceRgb(127, 255, 212);
                // BarLine yields the same components as Black, so the two cannot be told apart in
                // the output.
                case Enum.Color.BarLine:        return new DeviceRgb(0, 0, 0);
                case Enum.Color.Black500:       return new DeviceRgb(158, 158, 158);
                case Enum.Color.BlueViolet:     return new DeviceRgb(138, 43, 226);
                case Enum.Color.DarkYellow:     return new DeviceRgb(128, 128, 0);
                case Enum.Color.DimGray:        return new DeviceRgb(105, 105, 105);
                case Enum.Color.GAINSBORO:      return new DeviceRgb(220, 220, 220);
                case Enum.Color.GreenYellow:    return new DeviceRgb(173, 255, 47);
                case Enum.Color.Khaki:          return new DeviceRgb(240, 230, 140);
                case Enum.Color.Metalic:        return new DeviceRgb(170, 169, 173);
                case Enum.Color.Wheat:          return new DeviceRgb(245, 222, 179);

                // Reached by any value without a case, such as an integer cast to Color.
                default:
                    throw new ArgumentOutOfRangeException(nameof(color), color, null);
            }
        }

        /// <summary>
        /// Returns the size as a float for iText. Member names that differ only in letter case are
        /// different sizes, e.g. tiny gives 8, Tiny gives 9, large 14, Large 17 and LARGE 20.
        /// </summary>
        internal static float FontSize(Enum.FontSize fontSize)
        {
            switch (fontSize)
            {
                case Enum.FontSize.tiny:        return 8;
                case Enum.FontSize.Tiny:        return 9;
                case Enum.FontSize.Scriptsize:  return 10;
                case Enum.FontSize.Footnotesize:return 11;
                case Enum.FontSize.Normalsize:  return 12;
                case Enum.FontSize.large:       return 14;
                case Enum.FontSize.Large:       return 17;
                case Enum.FontSize.LARGE:       return 20;
                case Enum.FontSize.huge:        return 24;
                case Enum.FontSize.Huge:        return 28;
                case Enum.FontSize._7:          return 7;
                // The only non-integer size, which is why the return type is float rather than
                // int.
                case Enum.FontSize.FourteenHalfPoint: return 14.5f;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fontSize), fontSize, null);
            }
        }

        /// <summary>
        /// Maps to iText's TextAlignment, which places lines of text inside their element.
        /// HorizontalAlignment below takes the same input enum but yields iText's
        /// HorizontalAlignment for the element itself.
        /// </summary>
        internal static iText.Layout.Properties.TextAlignment TextAlignment(Enum.HorizontalAlignment textAlignment)
        {
            switch (textAlignment)
            {
                case Enum.HorizontalAlignment.Left:     return iText.Layout.Properties.TextAlignment.LEFT;
                case Enum.HorizontalAlignment.Center:   return iText.Layout.Properties.TextAlignment.CENTER;
                case Enum.HorizontalAlignment.Right:    return iText.Layout.Properties.TextAlignment.RIGHT;
                default:
                    throw new ArgumentOutOfRangeException(nameof(textAlignment), textAlignment, null);
            }
        }

        /// <summary>
        /// Same three cases as TextAlignment, but yields the iText type used to place a whole
        /// element within its container.
        /// </summary>
        internal static iText.Layout.Properties.HorizontalAlignment HorizontalAlignment(Enum.HorizontalAlignment horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case Enum.HorizontalAlignment.Left:     return iText.Layout.Properties.HorizontalAlignment.LEFT;
                case Enum.HorizontalAlignment.Center:   return iText.Layout.Properties.HorizontalAlignment.CENTER;
                case Enum.HorizontalAlignment.Right:    return iText.Layout.Properties.HorizontalAlignment.RIGHT;
                default:
                    throw new ArgumentOutOfRangeException(nameof(horizontalAlignment), horizontalAlignment, null);
            }
        }

        internal static iText.Layout.Properties.VerticalAlignment VerticalAlignment(Enum.VerticalAlignment verticalAlignment)
        {
            switch (verticalAlignment)
            {
                case Enum.VerticalAlignment.Top:    return iText.Layout.Properties.VerticalAlignment.TOP;
                case Enum.VerticalAlignment.Middle: return iText.Layout.Properties.VerticalAlignment.MIDDLE;
                case Enum.VerticalAlignment.Bottom: return iText.Layout.Properties.VerticalAlignment.BOTTOM;
                // Baseline and Bottom both map to BOTTOM, so they produce identical output.
                case Enum.VerticalAlignment.Baseline: return iText.Layout.Properties.VerticalAlignment.BOTTOM;
                default:
                    throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
            }
        }

        /// <summary>
        /// Returns a new two-element list, width first and height second, in millimetres for
        /// portrait orientation. For example, A4 gives [210, 297], which at about 2.835 points per
        /// millimetre is roughly 595 × 842 points. Each step from A0 down halves the longer side.
        /// </summary>
        internal static List<double> GetPaperSize(Enum.PaperSize paperSize)
        {
            switch (paperSize) {
                case Enum.PaperSize.A10: return new List<double> { 26.0, 37.0 };
                case Enum.PaperSize.A9:  return new List<double> { 37.0, 52.0 };
                case Enum.PaperSize.A8:  return new List<double> { 52.0, 74.0 };
                case Enum.PaperSize.A7:  return new List<double> { 74.0, 105.0 };
                case Enum.PaperSize.A6:  return new List<double> { 105.0, 148.0 };
                case Enum.PaperSize.A5:  return new List<double> { 148.0, 210.0 };
                case Enum.PaperSize.A4:  return new List<double> { 210.0, 297.0 };
                case Enum.PaperSize.A3:  return new List<double> { 297.0, 420.0 };
                case Enum.PaperSize.A2:  return new List<double> { 420.0, 594.0 };
                case Enum.PaperSize.A1:  return new List<double> { 594.0, 841.0 };
                case Enum.PaperSize.A0:  return new List<double> { 841.0, 1189.0 };
                // Unlike the other switches, this one throws without naming the argument or value.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Method to calculate the size of a given text-string. This involves a rough approximation of width and height.
        /// The width will be the widest size of any string fragment as defined by the length of '\n' characters.
        /// E.g. "Hello!\nHello World!" will have a width according to the size of the text "Hello World!".
        /// The height currently does not consider descenders properly; therefore a height calculation might be off.
        /// </summary>
        /// <param name="textString"> The string of whose size needs to be approximated </param>
        /// <param name="fontSize"> The font-size of the text </param>
        /// <param name="lineSpace"> The space between lines of the given text </param>
        /// <returns> A (rough) approximation of the components width (in mm) and height (in mm) </returns>
        internal static PdfPoint GetTextSize(this string textString, float fontSize, double lineSpace = 1.5)
        {
            // Environment.NewLine is listed first, so on Windows "\r\n" is consumed as one
            // separator rather than leaving a trailing "\r" on the line. StringSplitOptions.None
            // keeps empty entries, so "Hi\n" becomes ["Hi", ""] and counts as two lines.
            var splittedString = textString.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);

            // Each line is measured on its own and the widest one wins. Prepending 0 means Max
            // always has an element and the width is never negative.
            var maxWidth = splittedString.Select(text => GetTextWidth(text, fontSize)).Prepend(0f).Max();

            // Every line counts, with a minimum of one line. For example, 3
            // lines at size 12 with spacing 1.5 give 3 × 12 × 1.5 = 54. A single line gives 18.
            var height = Math.Max(splittedString.Length, 1) * fontSize * lineSpace;

            // Width goes into X and height into Y. Neither value is scaled by PointToMillimeter
            // here.
            return new PdfPoint(maxWidth, height);
        }

        /// <summary>
        /// Method to calculate the width of a given text-string.
        /// </summary>
        /// <param name="textString"> the string whose size needs to be approximated.</param>
        /// <param name="fontSize"> The font-size of the text </param>
        /// <returns> the (rough) approximation of the components width (in mm).</returns>
        private static float GetTextWidth(string textString, float fontSize)
        {
            // GetTextSize calls this once per line, so the measured string never contains a line
            // break. Every line is measured with Fonts.Regular at the given size.
            return Fonts.Regular.GetWidth(textString, fontSize);
        }
    }
}
