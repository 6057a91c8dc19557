/*
 * Extends the iText Document so that adding a BlockElementAction also places an interactive area
 * over the element on the page. Add lays out and flushes the element first, and then AddAction
 * measures where it landed. The renderer's current free area gives the cursor, and a trial layout
 * of the element gives its width and height. These combine into a rectangle shifted by the bottom
 * margin, which goes to a ToolTip or to ActionCreator. The fields hold the state of the latest Add
 * and are overwritten on each call, so the corner and size helpers are meaningful only inside
 * AddAction.
 */
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Properties;

namespace FluentPDF
{
    public class DocumentActionAdd : Document
    {
        private BlockElementAction blockElementAction;
        private PdfPage currentLastPageOfDocument;
        private PdfPoint blockElementSize;
        private PdfPoint cursorPosition;

        public DocumentActionAdd(PdfDocument pdfDoc, PageSize pageSize) : base(pdfDoc, pageSize)
        {
        }

        public void Add(BlockElementAction element)
        {
            var iBlockElement = element.Build();
            CheckClosingStatus();
            // The element is added before any measuring, so the renderer's current area already
            // excludes the space it took.
            base.Add(iBlockElement);
            // Large elements are bound to this document and flushed, so their content is written
            // before the cursor is read.
            if (iBlockElement is ILargeElement le)
            {
                le.SetDocument(this);
                le.FlushContent();
            }

            blockElementAction = element;
            AddAction();
        }

        private void AddAction()
        {
            if (!blockElementAction.HasAction()) return;

            // The area is placed on the last page, where the element just ended.
            currentLastPageOfDocument = pdfDocument.GetLastPage();
            cursorPosition = GetCursorPositionPage();
            // Must follow the page assignment above, because the size calculation reads that
            // page's size.
            blockElementSize = GetBlockElementSize();
            var inputBottomMargin = GetBottomMargin();

            // A non-null tooltip string selects the plain-text tooltip; otherwise the
            // block-element tooltip list is used.
            if (blockElementAction.HasToolTip())
                if (blockElementAction.GetToolTipString() == null)
                    new FluentPDF.Action.ToolTip.ToolTip(blockElementAction.ToolTip(),
                            pdfDocument.GetNumberOfPages(), GetElementsLeftBottomCorner(inputBottomMargin),
                            GetElementsRightTopCorner(inputBottomMargin))
                        .CreateToolTip(this);
                else
                    new FluentPDF.Action.ToolTip.ToolTip(blockElementAction.GetToolTipString(),
                            blockElementAction.GetToolTipFont(), pdfDocument.GetNumberOfPages(),
                            GetElementsLeftBottomCorner(inputBottomMargin),
                            GetElementsRightTopCorner(inputBottomMargin))
                        .CreateToolTip(this);
            else if (blockElementAction.GetHasReferenceTo())
                ActionCreator.CreateGoTo(currentLastPageOfDocument,
                    GetElementsLeftBottomCorner(inputBottomMargin),
                    GetElementsRightTopCorner(inputBottomMargin), blockElementAction.GetReferenceNameTo());
            else if (blockElementAction.GetHasHyperlink())
                ActionCreator.CreateURI(currentLastPageOfDocument,
                    GetElementsLeftBottomCorner(inputBottomMargin),
                    GetElementsRightTopCorner(inputBottomMargin), blockElementAction.GetHyperlink());
        }

        private PdfPoint GetElementsLeftBottomCorner(float inputBottomMargin)
        {
            var cursorX = cursorPosition.GetX();
            var cursorY = cursorPosition.GetY();
            // The cursor holds the free area's height, not a page y, so adding the bottom margin
            // turns it into a page coordinate. For example, a margin of 36 and a remaining height
            // of 500 give a lower edge at 536.
            return new PdfPoint(cursorX, cursorY + inputBottomMargin);
        }

        private PdfPoint GetElementsRightTopCorner(float inputBottomMargin)
        {
            var elementX = blockElementSize.GetX();
            var elementY = blockElementSize.GetY();
            var cursorX = cursorPosition.GetX();
            var cursorY = cursorPosition.GetY();
            // Continuing the example, an element 20 high and 300 wide with the cursor x at 36
            // gives an upper-right corner at (336, 556).
            return new PdfPoint(elementX + cursorX, cursorY + elementY + inputBottomMargin);
        }

        private PdfPoint GetBlockElementSize()
        {
            // Layout runs against the page minus its margins, so the measured width cannot exceed
            // the usable width.
            var pageSize = GetPageEffectiveArea(new PageSize(currentLastPageOfDocument.GetPageSize()));
            if (blockElementAction.IsParagraph())
                return GetParagraphSize(pageSize);
            var element = blockElementAction.Build();
            // A trial layout on a new renderer tree, parented to the document renderer so that
            // inherited properties apply. Only the occupied box is read, and nothing is drawn.
            var occArea = element.CreateRendererSubTree()
                .SetParent(GetRenderer())
                .Layout(new LayoutContext(new LayoutArea(0, pageSize)))
                .GetOccupiedArea();
            var bBox = occArea.GetBBox();
            return new PdfPoint(bBox.GetWidth(), bBox.GetHeight());
        }

        private PdfPoint GetCursorPositionPage()
        {
            var bBox = GetRenderer().GetCurrentArea().GetBBox();
            // X is the free area's left edge; the height is returned in place of Y, and the corner
            // methods add the bottom margin to it.
            return new PdfPoint(bBox.GetX(), bBox.GetHeight());
        }

        private PdfPoint GetParagraphSize(Rectangle pageSize)
        {
            // The paragraph is measured inside a single-cell table with no border, padding or
            // margin, so none of these add to the box.
            var occArea = new iText.Layout.Element.Table(1)
                .SetBorder(Border.NO_BORDER)
                .AddCell(new Cell()
                    .SetPadding(0)
                    .SetMargin(0)
                    .Add(blockElementAction.Build())
                    .SetBorder(Border.NO_BORDER))
                .CreateRendererSubTree()
                .SetParent(GetRenderer())
                .Layout(new LayoutContext(new LayoutArea(0, pageSize)))
                .GetOccupiedArea();
            var bBox = occArea.GetBBox();
            return new PdfPoint(bBox.GetWidth(), bBox.GetHeight());
        }
    }
}
