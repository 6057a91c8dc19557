/*
 * Draws a table cell and then attaches a plain-text tooltip, shown in the given font, over the
 * area the cell occupies. It places the tooltip on the document's current last page and passes the
 * table's layer service and layer name, which may be null when the table has no canvas.
 */
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer;
using iText.Kernel.Font;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using iText.Layout.Renderer;
using System.Linq;

namespace FluentPDF.Table
{
    internal class CellToolTipStringRenderer : CellRenderer
    {
        /// <summary>
        /// Text of the tooltip; null or empty means no tooltip is added.
        /// </summary>
        private readonly string toolTip;
        /// <summary>
        /// Font passed to the tooltip for its text.
        /// </summary>
        private readonly PdfFont font;
        private readonly IPdfBuilder pdfBuilder;
        private readonly TableBuilder tableBuilder;

        internal CellToolTipStringRenderer(iText.Layout.Element.Cell modelElement, string toolTip, PdfFont font, IPdfBuilder pdfBuilder, TableBuilder tableBuilder)
            : base(modelElement)
        {
            this.toolTip = toolTip;
            this.font = font;
            this.pdfBuilder = pdfBuilder;
            this.tableBuilder = tableBuilder;
        }

        public override IRenderer GetNextRenderer()
        {
            // Carries the text and font to the next renderer, so a cell laid out again keeps its
            // tooltip.
            return new CellToolTipStringRenderer((iText.Layout.Element.Cell)this.modelElement, this.toolTip, this.font, this.pdfBuilder, this.tableBuilder);
        }

        public override void Draw(DrawContext drawContext)
        {
            base.Draw(drawContext);

            // A null or empty string skips only the tooltip; the cell itself is drawn above.
            if (this.toolTip == null || !this.toolTip.Any())
            {
                return;
            }

            PdfCanvas canvas = drawContext.GetCanvas();
            iText.Kernel.Geom.Rectangle tableRectangle = this.GetOccupiedAreaBBox();
            canvas.SaveState();

            // The page count at draw time is the number of the last page, where this cell is being
            // drawn.
            int startPage = this.pdfBuilder.Document.GetPdfDocument().GetNumberOfPages();
            LayerService layerService = this.tableBuilder.Canvas?.LayerService;
            // The tooltip area runs from the bottom-left to the top-right corner of the cell's
            // occupied box.
            ToolTip tooltip = new ToolTip(this.toolTip, this.font, startPage, new PdfPoint(tableRectangle.GetLeft(), tableRectangle.GetBottom()), new PdfPoint(tableRectangle.GetRight(), tableRectangle.GetTop()), 1, layerService, this.tableBuilder.LayerName);
            tooltip.CreateToolTip(this.pdfBuilder.Document, true).Create();
            canvas.Stroke();
            canvas.RestoreState();
        }
    }
}
