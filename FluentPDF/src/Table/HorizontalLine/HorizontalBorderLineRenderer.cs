/*
 * Draws a full-width horizontal rule for a table cell in place of the cell's border. The
 * constructor strips the cell's padding, margin and border, and Draw strokes a line of the given
 * thickness along the top edge of the area the cell occupies.
 */
using iText.Kernel.Colors;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Renderer;
using PdfCanvas = iText.Kernel.Pdf.Canvas.PdfCanvas;

namespace FluentPDF.Table.HorizontalLine
{
    internal class HorizontalBorderLineRenderer : CellRenderer
    {
        private readonly float lineThickness;

        internal HorizontalBorderLineRenderer(iText.Layout.Element.Cell modelElement, float lineThickness) : base(modelElement)
        {
            this.lineThickness = lineThickness;
            modelElement.SetPadding(0).SetMargin(0).SetBorder(iText.Layout.Borders.Border.NO_BORDER);
        }

        /// <summary>
        /// iText asks for a new renderer when content continues in another area; returning the same
        /// type with the same thickness keeps the line on each part.
        /// </summary>
        public override IRenderer GetNextRenderer()
        {
            return new HorizontalBorderLineRenderer((iText.Layout.Element.Cell)modelElement, lineThickness);
        }


        public override void Draw(DrawContext drawContext)
        {
            base.Draw(drawContext);
            var canvas = drawContext.GetCanvas();
            var occupiedArea = GetOccupiedAreaBBox();

            canvas.SaveState();

            canvas.SetLineWidth(lineThickness);
            // The stroke runs right to left along the top edge and reaches 0.15 past the cell on
            // each side.
            canvas.MoveTo(occupiedArea.GetRight() + 0.15f, occupiedArea.GetTop());
            canvas.LineTo(occupiedArea.GetLeft() - 0.15f, occupiedArea.GetTop());
            canvas.Stroke();
            canvas.RestoreState();
        }
    }
}
