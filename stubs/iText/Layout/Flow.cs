// Part of the iText 7 stand-in: the document's flow. Elements are laid out one after another down
// the page inside the margins with iTextSharp's ColumnText; what does not fit continues on a new
// page of the same size.
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout.Layout;
using SharpElement = iTextSharp.text.IElement;
using ColumnText = iTextSharp.text.pdf.ColumnText;

namespace iText.Layout.Renderer
{
    /// <summary>The current page of a document and how far down it is filled.</summary>
    public class DocumentRenderer : IRenderer
    {
        private readonly Document document;
        private PdfPage page;
        private PageSize pageSize;
        private Rectangle area;
        private Table pendingTable;

        internal DocumentRenderer(Document document)
        {
            this.document = document;
            pageSize = document.PageSize;
        }

        internal PdfDocument PdfDocument => document.GetPdfDocument();

        internal Style Style
        {
            get
            {
                var style = new Style();
                style.Font = document.Font ?? style.Font;
                style.Size = document.FontSize ?? style.Size;
                return style;
            }
        }

        private float Left => area.GetLeft();

        private float Right => pageSize.GetWidth() - document.GetRightMargin();

        private float Bottom => document.GetBottomMargin();

        private float Top => pageSize.GetHeight() - document.GetTopMargin();

        /// <summary>The top of the part of the current page that is still free.</summary>
        private float y
        {
            get => area.GetTop();
            set => area.SetHeight(value - area.GetBottom());
        }

        /// <summary>The part of the current page below the content so far; moving or shrinking
        /// it moves where the next element goes.</summary>
        public LayoutArea GetCurrentArea()
        {
            EnsurePage();
            return new LayoutArea(PdfDocument.GetPageNumber(page), area);
        }

        internal void EnsurePage()
        {
            if (page == null)
            {
                NewPage(pageSize);
            }
        }

        private void NewPage(PageSize size)
        {
            pageSize = size;
            page = PdfDocument.AddNewPage(size);
            area = new Rectangle(document.GetLeftMargin(), Bottom, Right - document.GetLeftMargin(), Top - Bottom);
        }

        internal void Add(IBlockElement element)
        {
            EnsurePage();
            var properties = (ElementProperties)element;
            if (element is AreaBreak areaBreak)
            {
                NewPage(areaBreak.PageSize ?? pageSize);
            }
            else if (properties.FixedPosition != null)
            {
                AddFixed(element, properties);
            }
            else if (element is Table table && !table.IsComplete())
            {
                pendingTable = table;
                table.SetDocument(document);
            }
            else
            {
                var width = Right - Left - properties.Margin(1) - properties.Margin(3);
                Flow(Converter.Convert(element, Style, width, PdfDocument), properties.Margin(3), properties.Margin(1), properties.Destination);
            }
        }

        /// <summary>Lays out the large table's rows up to the row, below the content so far.</summary>
        internal void FlushTable(Table table, int toRow)
        {
            if (toRow <= table.FlushedRows)
            {
                return;
            }

            EnsurePage();
            var width = Right - Left - table.Margin(1) - table.Margin(3);
            var converted = Converter.ConvertTable(table, Style, width, PdfDocument, table.FlushedRows, toRow, table.FlushedRows == 0, toRow >= table.RowCount);
            Flow(converted, table.Margin(3), table.Margin(1), table.FlushedRows == 0 ? table.Destination : null);
            table.FlushedRows = toRow;
        }

        internal void Finish()
        {
            pendingTable?.Complete();
            pendingTable = null;
        }

        private void Flow(SharpElement element, float marginLeft, float marginRight, string destination)
        {
            if (destination != null)
            {
                page.AddDestination(destination, Left + marginLeft, y);
            }

            var column = new ColumnText(page.LayoutStream);
            column.SetSimpleColumn(Left + marginLeft, Bottom, Right - marginRight, y);
            column.AddElement(element);
            while (true)
            {
                var start = y;
                var status = column.Go();
                y = column.YLine;
                // Stops when all is placed, or when nothing fits even at the top of a page.
                if (!ColumnText.HasMoreText(status) || (start >= Top && y >= Top))
                {
                    return;
                }

                NewPage(pageSize);
                column.Canvas = page.LayoutStream;
                column.SetSimpleColumn(Left + marginLeft, Bottom, Right - marginRight, y);
            }
        }

        /// <summary>Places the element with its lower-left corner at the fixed position on the current page.</summary>
        private void AddFixed(IBlockElement element, ElementProperties properties)
        {
            float x = properties.FixedPosition[0], bottom = properties.FixedPosition[1], width = properties.FixedPosition[2];
            var converted = Converter.Convert(element, Style, width, PdfDocument);
            var height = System.Math.Max(properties.Height ?? 0, Converter.Height(converted, width));
            if (properties.Destination != null)
            {
                page.AddDestination(properties.Destination, x, bottom + height);
            }

            var column = new ColumnText(page.LayoutStream);
            column.SetSimpleColumn(x, bottom, x + width, bottom + height);
            column.AddElement(Converter.Convert(element, Style, width, PdfDocument));
            column.Go();
        }

        public IRenderer SetParent(IRenderer parent) => this;

        public LayoutResult Layout(LayoutContext layoutContext) => new LayoutResult(GetCurrentArea());
    }
}
