/*
 * Draws a table cell and then attaches a tooltip built from block elements to the area the cell
 * occupies. The tooltip is placed on the document's current last page and uses the table's layer
 * service and layer name, if the table has a canvas.
 */
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using iText.Layout.Renderer;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Table
{
    internal class CellToolTipRenderer : CellRenderer
    {
        /// <summary>
        /// Block elements shown as the tooltip; null or empty means no tooltip.
        /// </summary>
        private readonly List<IBlockElement> toolTip;
        private readonly IPdfBuilder pdfBuilder;
        private readonly TableBuilder tableBuilder;

        internal CellToolTipRenderer(iText.Layout.Element.Cell modelElement, List<IBlockElement> toolTip, IPdfBuilder pdfBuilder, TableBuilder tableBuilder)
            : base(modelElement)
        {
            this.toolTip = toolTip;
            this.pdfBuilder = pdfBuilder;
            this.tableBuilder = tableBuilder;
        }

        /// <summary>
        /// Carries the tooltip settings to the next renderer, so a cell laid out again keeps its
        /// tooltip.
        /// </summary>
        public override IRenderer GetNextRenderer()
        {
            return new CellToolTipRenderer((iText.Layout.Element.Cell)this.modelElement, this.toolTip, this.pdfBuilder, this.tableBuilder);
        }

        public override void Draw(DrawContext drawContext)
        {
            base.Draw(drawContext);

            // A null or empty tooltip list skips only the tooltip; the cell itself is drawn above.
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
            // occupied box; layerService is null when the table has no canvas.
            ToolTip tooltip = new ToolTip(this.toolTip, startPage, new PdfPoint(tableRectangle.GetLeft(), tableRectangle.GetBottom()), new PdfPoint(tableRectangle.GetRight(), tableRectangle.GetTop()), 1, layerService, this.tableBuilder.LayerName);
            tooltip.CreateToolTip(this.pdfBuilder.Document, true).Create();
            canvas.Stroke();
            canvas.RestoreState();
        }
    }
}
