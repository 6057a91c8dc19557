// Part of the iText 7 stand-in: turns layout elements into iTextSharp elements (paragraphs, tables,
// images) at a given width, measures them, and draws their cell renderers, actions and
// destinations through iTextSharp's cell and table events.
using System;
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Annot;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Layout.Renderer;
using IElement = iText.Layout.Element.IElement;
using Image = iText.Layout.Element.Image;
using Paragraph = iText.Layout.Element.Paragraph;
using Rectangle = iTextSharp.text.Rectangle;
using SharpElement = iTextSharp.text.IElement;
using BaseColor = iTextSharp.text.BaseColor;
using Chunk = iTextSharp.text.Chunk;
using SharpAlign = iTextSharp.text.Element;
using Font = iTextSharp.text.Font;
using Phrase = iTextSharp.text.Phrase;
using ColumnText = iTextSharp.text.pdf.ColumnText;
using IPdfPCellEvent = iTextSharp.text.pdf.IPdfPCellEvent;
using IPdfPTableEvent = iTextSharp.text.pdf.IPdfPTableEvent;
using PdfContentByte = iTextSharp.text.pdf.PdfContentByte;
using PdfPCell = iTextSharp.text.pdf.PdfPCell;
using PdfPTable = iTextSharp.text.pdf.PdfPTable;

namespace iText.Layout
{
    /// <summary>Text properties passed down from document to table, cell, paragraph and text.</summary>
    internal sealed class Style
    {
        internal PdfFont Font = PdfFont.Helvetica;
        internal float Size = 12;
        internal Kernel.Colors.Color Color = DeviceRgb.BLACK;
        internal bool Bold;
        internal bool Italic;
        internal bool Underline;
        internal TextAlignment? Align;
        /// <summary>
        /// Paragraphs without their own leading get 1.2 times the font size here, while iText 7
        /// paragraphs default to a multiplied leading of 1.35.
        /// </summary>
        internal float Leading = 1.2f;

        internal Style With(ElementProperties element)
        {
            var style = (Style)MemberwiseClone();
            style.Font = element.Font ?? Font;
            style.Size = element.FontSize ?? Size;
            style.Color = element.FontColor ?? Color;
            style.Bold |= element.Bold;
            style.Italic |= element.Italic;
            style.Underline |= element.Underline;
            style.Align = element.TextAlign ?? Align;
            style.Leading = element.MultipliedLeading ?? Leading;
            return style;
        }

        internal Font SharpFont()
        {
            var style = (Bold ? iTextSharp.text.Font.BOLD : 0) | (Italic ? iTextSharp.text.Font.ITALIC : 0) |
                        (Underline ? iTextSharp.text.Font.UNDERLINE : 0);
            return new Font(Font.BaseFont, Size, style, Color.Value);
        }

        internal float Width(string text) => Font.GetWidth(text, Size);
    }

    internal static class Converter
    {
        private const float DefaultCellPadding = 2;
        private const float DefaultBorderWidth = 0.5f;
        private const float Tall = 1000000;

        internal static int Align(TextAlignment? alignment)
        {
            switch (alignment)
            {
                case TextAlignment.CENTER: return SharpAlign.ALIGN_CENTER;
                case TextAlignment.RIGHT: return SharpAlign.ALIGN_RIGHT;
                default: return SharpAlign.ALIGN_LEFT;
            }
        }

        private static int Align(HorizontalAlignment? alignment)
        {
            return alignment == HorizontalAlignment.CENTER ? SharpAlign.ALIGN_CENTER
                : alignment == HorizontalAlignment.RIGHT ? SharpAlign.ALIGN_RIGHT : SharpAlign.ALIGN_LEFT;
        }

        /// <summary>Width the element takes when nothing wraps: its widest line, margins included.</summary>
        internal static float NaturalWidth(IElement element, Style style)
        {
            switch (element)
            {
                case Paragraph paragraph:
                {
                    var lines = new List<float> { 0 };
                    AddLineWidths(paragraph, style.With(paragraph), lines);
                    return lines.Max() + 1 + Sides(paragraph, 1, 3);
                }
                case Text text:
                    return text.Content.Split('\n').Max(line => style.With(text).Width(line));
                case Image image:
                    return image.ScaledSize()[0] + Sides(image, 1, 3);
                case Table table:
                    return (table.Width ?? ColumnWidths(table, style.With(table), float.MaxValue).Sum()) + table.Margin(1) + table.Margin(3);
                case Cell cell:
                    return cell.Width ?? CellNaturalWidth(cell, style.With(cell));
                default:
                    return 0;
            }
        }

        private static void AddLineWidths(Paragraph paragraph, Style style, List<float> lines)
        {
            foreach (var child in paragraph.Children)
            {
                switch (child)
                {
                    case Text text:
                        var parts = text.Content.Replace("\r", string.Empty).Split('\n');
                        var textStyle = style.With(text);
                        for (var i = 0; i < parts.Length; i++)
                        {
                            if (i > 0)
                            {
                                lines.Add(0);
                            }

                            lines[lines.Count - 1] += textStyle.Width(parts[i]);
                        }

                        break;
                    case Paragraph inner:
                        lines.Add(0);
                        AddLineWidths(inner, style.With(inner), lines);
                        break;
                    case Image image:
                        lines[lines.Count - 1] += image.ScaledSize()[0];
                        break;
                }
            }
        }

        private static float Sides(ElementProperties element, int first, int second)
        {
            return element.Margin(first) + element.Margin(second) + (element.Paddings[first] ?? 0) + (element.Paddings[second] ?? 0);
        }

        private static float Padding(ElementProperties element, int side) => element.Paddings[side] ?? DefaultCellPadding;

        private static float BorderWidth(ElementProperties element, int side) => element.Borders[side]?.Width ?? DefaultBorderWidth;

        private static float CellNaturalWidth(Cell cell, Style style)
        {
            var content = cell.Children.Count == 0 ? 0 : cell.Children.Max(child => NaturalWidth(child, style));
            return content + Padding(cell, 1) + Padding(cell, 3) + (BorderWidth(cell, 1) + BorderWidth(cell, 3)) / 2;
        }

        /// <summary>Column widths: the given ones, or each column's widest cell, scaled into the width.</summary>
        internal static float[] ColumnWidths(Table table, Style style, float available)
        {
            if (table.PointWidths != null)
            {
                var given = table.PointWidths.ToArray();
                var sum = given.Sum();
                return table.Width.HasValue && sum > 0 ? given.Select(w => w * table.Width.Value / sum).ToArray() : given;
            }

            var widths = new float[table.NumberOfColumns];
            foreach (var placed in table.Cells.Where(p => p.Cell.ColSpan == 1))
            {
                widths[placed.Column] = Math.Max(widths[placed.Column], NaturalWidth(placed.Cell, style));
            }

            foreach (var placed in table.Cells.Where(p => p.Cell.ColSpan > 1))
            {
                var span = Math.Min(placed.Cell.ColSpan, table.NumberOfColumns - placed.Column);
                var extra = NaturalWidth(placed.Cell, style) - widths.Skip(placed.Column).Take(span).Sum();
                for (var c = placed.Column; extra > 0 && c < placed.Column + span; c++)
                {
                    widths[c] += extra / span;
                }
            }

            for (var c = 0; c < widths.Length; c++)
            {
                widths[c] = Math.Max(widths[c], 1);
            }

            var target = table.Width ?? Math.Min(widths.Sum(), available);
            var total = widths.Sum();
            return total > 0 && Math.Abs(total - target) > 0.01 ? widths.Select(w => w * target / total).ToArray() : widths;
        }

        /// <summary>The element as iTextSharp lays it out, at most the given width wide.</summary>
        internal static SharpElement Convert(IElement element, Style style, float width, PdfDocument document)
        {
            switch (element)
            {
                case Paragraph paragraph:
                    return ConvertParagraph(paragraph, style.With(paragraph));
                case Image image:
                    return ConvertImage(image, width, document);
                case Table table:
                    return ConvertTable(table, style, width, document, 0, table.RowCount, true, true);
                case Cell cell:
                {
                    var table = new Table(1).SetWidth(Math.Min(cell.Width ?? CellNaturalWidth(cell, style.With(cell)), width));
                    table.AddCell(cell);
                    return ConvertTable(table, style, width, document, 0, 1, true, true);
                }
                // Any other element becomes an empty paragraph and draws nothing, unlike iText 7,
                // which lays out every block element it is given.
                default:
                    return new iTextSharp.text.Paragraph();
            }
        }

        private static iTextSharp.text.Paragraph ConvertParagraph(Paragraph paragraph, Style style)
        {
            var result = new iTextSharp.text.Paragraph { Alignment = Align(style.Align) };
            AddChunks(result, paragraph, style);
            result.SetLeading(0, style.Leading);
            result.IndentationLeft = paragraph.Margin(3) + (paragraph.Paddings[3] ?? 0);
            result.IndentationRight = paragraph.Margin(1) + (paragraph.Paddings[1] ?? 0);
            result.SpacingBefore = paragraph.Margin(0) + (paragraph.Paddings[0] ?? 0);
            result.SpacingAfter = paragraph.Margin(2) + (paragraph.Paddings[2] ?? 0);
            return result;
        }

        private static void AddChunks(iTextSharp.text.Paragraph result, Paragraph paragraph, Style style)
        {
            foreach (var child in paragraph.Children)
            {
                switch (child)
                {
                    case Text text:
                        result.Add(new Chunk(text.Content.Replace("\r", string.Empty), style.With(text).SharpFont()));
                        break;
                    case Paragraph inner:
                        if (result.Count > 0)
                        {
                            result.Add(Chunk.Newline);
                        }

                        AddChunks(result, inner, style.With(inner));
                        break;
                    case Image image:
                        var size = image.ScaledSize();
                        result.Add(new Chunk(ConvertImage(image, size[0], null), 0, 0, true));
                        break;
                }
            }
        }

        internal static iTextSharp.text.Image ConvertImage(Image image, float width, PdfDocument document)
        {
            var result = image.XObject != null
                ? iTextSharp.text.Image.GetInstance(image.XObject.GetTemplate(document))
                : iTextSharp.text.Image.GetInstance(image.Data.Bytes);
            var size = image.ScaledSize();
            var available = width - Sides(image, 1, 3);
            var scale = size[0] > available && available > 0 ? available / size[0] : 1;
            result.ScaleAbsolute(size[0] * scale, size[1] * scale);
            result.Rotation = (float)image.Rotation;
            result.SpacingBefore = image.Margin(0) + (image.Paddings[0] ?? 0);
            result.SpacingAfter = image.Margin(2) + (image.Paddings[2] ?? 0);
            result.IndentationLeft = image.Margin(3) + (image.Paddings[3] ?? 0);
            result.IndentationRight = image.Margin(1) + (image.Paddings[1] ?? 0);
            result.Alignment = Align(image.HorizontalAlign);
            return result;
        }

        /// <summary>Rows [fromRow, toRow) of the table; margins above and below only where asked.</summary>
        internal static PdfPTable ConvertTable(Table table, Style parent, float width, PdfDocument document, int fromRow, int toRow,
            bool topMargin, bool bottomMargin)
        {
            var style = parent.With(table);
            var widths = ColumnWidths(table, style, width - table.Margin(1) - table.Margin(3));
            var result = new PdfPTable(table.NumberOfColumns)
            {
                LockedWidth = true,
                SplitLate = false,
                HorizontalAlignment = Align(table.HorizontalAlign),
                SpacingBefore = topMargin ? table.Margin(0) : 0,
                SpacingAfter = bottomMargin ? table.Margin(2) : 0,
            };
            result.SetTotalWidth(widths);
            if (table.Borders.Any(b => b != null && b.Width > 0) || table.Background != null)
            {
                result.TableEvent = new TableDecoration(table);
            }

            for (var row = fromRow; row < toRow; row++)
            {
                for (var column = 0; column < table.NumberOfColumns;)
                {
                    var placed = table.Cells.FirstOrDefault(p => p.Row == row && p.Column == column);
                    if (placed != null)
                    {
                        var span = Math.Min(placed.Cell.ColSpan, table.NumberOfColumns - column);
                        result.AddCell(ConvertCell(placed.Cell, style, widths.Skip(column).Take(span).Sum(), span, document));
                        column += span;
                    }
                    else
                    {
                        result.AddCell(new PdfPCell { Border = Rectangle.NO_BORDER, Padding = 0 });
                        column++;
                    }
                }
            }

            return result;
        }

        private static PdfPCell ConvertCell(Cell cell, Style parent, float width, int span, PdfDocument document)
        {
            var style = parent.With(cell);
            var result = new PdfPCell
            {
                Colspan = span,
                PaddingTop = Padding(cell, 0),
                PaddingRight = Padding(cell, 1),
                PaddingBottom = Padding(cell, 2),
                PaddingLeft = Padding(cell, 3),
                VerticalAlignment = cell.VerticalAlign == VerticalAlignment.MIDDLE ? SharpAlign.ALIGN_MIDDLE
                    : cell.VerticalAlign == VerticalAlignment.BOTTOM ? SharpAlign.ALIGN_BOTTOM : SharpAlign.ALIGN_TOP,
                UseVariableBorders = true,
                Border = Rectangle.NO_BORDER,
            };
            SetBorder(result, cell.Borders[0], Rectangle.TOP_BORDER, (c, w) => { result.BorderColorTop = c; result.BorderWidthTop = w; });
            SetBorder(result, cell.Borders[1], Rectangle.RIGHT_BORDER, (c, w) => { result.BorderColorRight = c; result.BorderWidthRight = w; });
            SetBorder(result, cell.Borders[2], Rectangle.BOTTOM_BORDER, (c, w) => { result.BorderColorBottom = c; result.BorderWidthBottom = w; });
            SetBorder(result, cell.Borders[3], Rectangle.LEFT_BORDER, (c, w) => { result.BorderColorLeft = c; result.BorderWidthLeft = w; });
            if (cell.Background != null)
            {
                result.BackgroundColor = cell.Background.Value;
            }

            if (cell.Height.HasValue)
            {
                result.MinimumHeight = cell.Height.Value;
            }

            var inner = Math.Max(1, width - result.PaddingLeft - result.PaddingRight);
            foreach (var child in cell.Children)
            {
                var converted = Convert(child, style, inner, document);
                if (converted is iTextSharp.text.Image image && child is Image source && !source.HorizontalAlign.HasValue)
                {
                    image.Alignment = Align(style.Align);
                }

                if (converted is PdfPTable nested && child is Table table && !table.HorizontalAlign.HasValue)
                {
                    nested.HorizontalAlignment = Align(style.Align);
                }

                result.AddElement(converted);
            }

            var destinations = cell.Children.OfType<ElementProperties>().Select(c => c.Destination).Where(d => d != null).ToList();
            if (cell.Destination != null)
            {
                destinations.Add(cell.Destination);
            }

            if (cell.NextRenderer != null || cell.Action != null || destinations.Count > 0)
            {
                result.CellEvent = new CellEvent(cell, document, destinations);
            }

            return result;
        }

        private static void SetBorder(PdfPCell cell, Border border, int side, Action<BaseColor, float> set)
        {
            var width = border?.Width ?? DefaultBorderWidth;
            if (width <= 0)
            {
                return;
            }

            cell.Border |= side;
            set(border?.Color.Value ?? BaseColor.Black, width);
        }

        /// <summary>Height of the converted element laid out at the width.</summary>
        internal static float Height(SharpElement element, float width)
        {
            var column = new ColumnText(null);
            column.SetSimpleColumn(0, 0, Math.Max(width, 1), Tall);
            column.AddElement(element);
            column.Go(true);
            return Tall - column.YLine;
        }

        /// <summary>Width and height the element takes in the width, margins included.</summary>
        internal static float[] Measure(IElement element, Style style, float width, PdfDocument document)
        {
            if (element is Image image)
            {
                var size = image.ScaledSize();
                var scale = Math.Min(1, (width - Sides(image, 1, 3)) / Math.Max(size[0], 0.001f));
                return new[] { size[0] * scale + Sides(image, 1, 3), size[1] * scale + Sides(image, 0, 2) };
            }

            var converted = Convert(element, style, width, document);
            var occupiedWidth = converted is PdfPTable table ? table.TotalWidth + ((ElementProperties)element).Margin(1) + ((ElementProperties)element).Margin(3) : width;
            return new[] { occupiedWidth, Height(converted, width) };
        }

        /// <summary>Draws what iTextSharp leaves to the cell: its renderer, link and destinations.</summary>
        private sealed class CellEvent : IPdfPCellEvent
        {
            private readonly Cell cell;
            private readonly PdfDocument document;
            private readonly List<string> destinations;

            internal CellEvent(Cell cell, PdfDocument document, List<string> destinations)
            {
                this.cell = cell;
                this.document = document;
                this.destinations = destinations;
            }

            public void CellLayout(PdfPCell pdfCell, Rectangle position, PdfContentByte[] canvases)
            {
                var page = document?.GetLastPage();
                var box = new Kernel.Geom.Rectangle(position.Left, position.Bottom, position.Width, position.Height);
                foreach (var destination in destinations)
                {
                    page?.AddDestination(destination, position.Left, position.Top);
                }

                if (cell.Action != null)
                {
                    page?.AddAnnotation(new PdfLinkAnnotation(box).SetAction(cell.Action).SetBorder(new PdfArray(new[] { 0 })));
                }

                if (cell.NextRenderer is CellRenderer renderer)
                {
                    renderer.OccupiedBox = box;
                    renderer.Draw(new DrawContext(document, new PdfCanvas(canvases[PdfPTable.TEXTCANVAS], document)));
                }
            }
        }

        /// <summary>The table's own background and outer border.</summary>
        private sealed class TableDecoration : IPdfPTableEvent
        {
            private readonly Table table;

            internal TableDecoration(Table table)
            {
                this.table = table;
            }

            public void TableLayout(PdfPTable pdfTable, float[][] widths, float[] heights, int headerRows, int rowStart, PdfContentByte[] canvases)
            {
                float left = widths[0][0], right = widths[0][widths[0].Length - 1];
                float top = heights[0], bottom = heights[heights.Length - 1];
                if (table.Background != null)
                {
                    var background = canvases[PdfPTable.BASECANVAS];
                    background.SetColorFill(table.Background.Value);
                    background.Rectangle(left, bottom, right - left, top - bottom);
                    background.Fill();
                }

                // Only the first side with a visible border is used, and it is stroked as one
                // rectangle around the whole table; iText 7 draws each side with its own border.
                var border = table.Borders.FirstOrDefault(b => b != null && b.Width > 0);
                if (border != null)
                {
                    var lines = canvases[PdfPTable.LINECANVAS];
                    lines.SetColorStroke(border.Color.Value);
                    lines.SetLineWidth(border.Width);
                    lines.Rectangle(left, bottom, right - left, top - bottom);
                    lines.Stroke();
                }
            }
        }
    }
}
