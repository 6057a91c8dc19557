/*
 * Draws a tooltip, either a one-column table of block elements or multi-line plain text, onto a
 * hidden optional-content layer of a page. The anchor rectangle is linked to an action that
 * toggles that layer. Tooltips are normally queued in the static ToolTips list and drawn in a
 * batch when a tooltip for another page arrives, after which each close area is created; addNow
 * skips the queue. For a named layer, the tooltip layer is combined with it so both must be on.
 * The box is shifted back when it would cross the page's right or top edge.
 */
using FluentPDF.Common;
using FluentPDF.Layer;
using FluentPDF.Layer.JavaScript;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Layer;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Properties;
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Geom;
using System;

namespace FluentPDF.Action.ToolTip
{
    internal class ToolTip
    {
        /// <summary>
        /// Block elements for the table form; null when the string constructor is used.
        /// </summary>
        private readonly IEnumerable<IBlockElement> tooltip;
        /// <summary>
        /// Plain-text form; when non-null it is drawn instead of the element table.
        /// </summary>
        private readonly string toolTipString;
        private readonly PdfFont font;
        /// <summary>
        /// Forwarded unchanged to ActionCreator.CreateActionLink and CloseToolTipLayer; defaults to
        /// 6.
        /// </summary>
        private readonly double minimumSize;

        private readonly LayerService layerService;
        private readonly string layerName;

        /// <summary>
        /// Set in CreateToolTipOnHiddenLayer to the named layer or membership and passed to the
        /// action link; stays null when neither was found.
        /// </summary>
        private IPdfOCG actionLayer;

        internal readonly int PageNumber;

        /// <summary>
        /// Corners of the anchor rectangle. The tooltip box is drawn with its lower-left corner at
        /// topRightCorner, moved back onto the page when needed.
        /// </summary>
        private readonly PdfPoint lowerLeftCorner;
        private readonly PdfPoint topRightCorner;

        private PdfPage page;
        private PdfDocument pdfDocument;
        /// <summary>
        /// Set by CreateToolTipOnHiddenLayer; null until this tooltip has been built.
        /// </summary>
        private CloseToolTipLayer closeToolTipLayer;
        
        internal ToolTip(IEnumerable<IBlockElement> tooltip, int pageNumber, PdfPoint lowerLeftCorner, PdfPoint topRightCorner, double minimumSize = 6, LayerService layerService = null, string layerName = null)
        {
            this.tooltip = tooltip;
            PageNumber = pageNumber;
            this.lowerLeftCorner = lowerLeftCorner;
            this.topRightCorner = topRightCorner;
            this.minimumSize = minimumSize;
            this.layerService = layerService;
            this.layerName = layerName;
        }

        internal ToolTip(string toolTipString, PdfFont font, int pageNumber, PdfPoint lowerLeftCorner, PdfPoint topRightCorner, double minimumSize = 6, LayerService layerService = null, string layerName = null)
        {
            this.toolTipString = toolTipString;
            this.font = font;
            PageNumber = pageNumber;
            this.lowerLeftCorner = lowerLeftCorner;
            this.topRightCorner = topRightCorner;
            this.minimumSize = minimumSize;
            this.layerService = layerService;
            this.layerName = layerName;
        }

        internal void BuildToolTip(Document document)
        {
            // Nothing is drawn when there is neither text nor any element.
            if (string.IsNullOrEmpty(toolTipString) && (tooltip == null || !tooltip.Any()))
                return;
            
            // Both fields are read by CreateToolTipOnHiddenLayer, so they must be set before it
            // runs.
            pdfDocument = document.GetPdfDocument();            
            page = document.GetPdfDocument().GetPage(PageNumber);
            // C# evaluates arguments left to right, so CreateToolTipOnHiddenLayer runs and sets
            // actionLayer before actionLayer is read as a later argument.
            ActionCreator.CreateActionLink(CreateToolTipOnHiddenLayer(document, topRightCorner), page, lowerLeftCorner, topRightCorner, actionLayer, minimumSize);
        }

        internal CloseToolTipLayer GetCloseToolTipLayer()
        {
            return closeToolTipLayer;
        }

        /// <summary>
        /// Returns the close layer only in addNow mode. Queued tooltips return null, and
        /// ToolTips.ResetToolTips creates their close layers later.
        /// </summary>
        internal CloseToolTipLayer CreateToolTip(Document document, bool addNow = false)
        {
            if (string.IsNullOrEmpty(toolTipString) && (tooltip == null || !tooltip.Any()))
                return null;
            
            if (addNow)
            {
                BuildToolTip(document);
                return closeToolTipLayer;
            }
            // A tooltip for a different page flushes the queue: each queued tooltip is drawn, its
            // close area is created, and the current page becomes this one. CurrentToolTipPage is
            // updated only here, so it changes only when a non-empty queue is flushed.
            if (PageNumber != ToolTips.CurrentToolTipPage && ToolTips.GetToolTips().Any())
            {
                foreach (var toolTip in ToolTips.GetToolTips())
                {
                    toolTip.BuildToolTip(document);
                }
                ToolTips.ResetToolTips();
                ToolTips.CurrentToolTipPage = PageNumber;
            }

            // Queued after any flush, so this tooltip is drawn with the next batch.
            ToolTips.AddToolTip(this);
            return null;
        }

        private PdfAction CreateToolTipOnHiddenLayer(Document document, PdfPoint topRight)
        {
            // A fresh unnamed layer per tooltip; the action toggles its visibility.
            var toolTipLayer = new PdfLayer("", pdfDocument);
            var canvas = new PdfCanvas(page);
            // A named layer is tried first, then a named membership. Without a layer service both
            // give null, and the tooltip layer is used alone.
            var layer = layerService?.GetLayerWithName(layerName);
            IPdfOCG membership = null;
            if (layer == null)
            {
                var layerMembership = layerService?.GetLayerMembership(layerName);
                if (layerMembership != null)
                {
                    actionLayer = layerMembership.GetPdfLayerMembership();
                    membership = layerMembership.CreateToolTipLayerMembership(toolTipLayer);
                }
            }
            else
            {
                actionLayer = layer.GetPdfLayer();
                // With the AllOn policy, the content shows only while both the named layer and the
                // tooltip layer are on.
                var pdfLayerMembership = new PdfLayerMembership(pdfDocument);
                pdfLayerMembership.AddLayer(layer.GetPdfLayer());
                pdfLayerMembership.AddLayer(toolTipLayer);
                pdfLayerMembership.SetVisibilityPolicy(PdfName.AllOn);
                membership = pdfLayerMembership;
            }

            if (membership != null)
            {
                canvas.BeginLayer(membership);
            }
            else
            {
                canvas.BeginLayer(toolTipLayer);
            }
           
            canvas.SaveState();

            // Hidden initially, kept off the layers panel and excluded from printing, so the
            // tooltip appears only through the toggle action.
            toolTipLayer.SetView(false);
            toolTipLayer.SetOnPanel(false);
            toolTipLayer.SetPrint("ToolTips", false);

            PdfPoint tableCorner;
            // The element constructor leaves the string null, which selects the table form.
            if (toolTipString == null)
            {
                tableCorner = AddTableToolTip(document, topRight, canvas);
            }
            else
            {
                tableCorner = AddStringToolTip(topRight, canvas);
            }
            canvas.RestoreState();
            canvas.EndLayer();

            // Toggling means the same action both shows and hides the tooltip.
            var pdfAction = PdfAction.CreateSetOcgState(
                       new List<PdfActionOcgState> { new PdfActionOcgState(PdfName.Toggle, new List<PdfDictionary> { toolTipLayer.GetPdfObject() })});
            // The close area runs from the drawn corner (the anchor, moved back onto the page when
            // needed) to that corner shifted by the tooltip's width and height.
            var drawnCorner = LeftBottomCornerTable(page.GetPageSize(), new Rectangle((float)tableCorner.GetX(), (float)tableCorner.GetY()), topRight);
            // tableCorner carries the box's width and height, so translating the drawn corner by
            // it gives the opposite corner. The close area uses the membership when one was built,
            // otherwise the bare tooltip layer.
            closeToolTipLayer = membership != null
                ? new CloseToolTipLayer(page, pdfAction, drawnCorner, drawnCorner.DeepCopy().Translate(tableCorner), membership, minimumSize)
                : new CloseToolTipLayer(page, pdfAction, drawnCorner, drawnCorner.DeepCopy().Translate(tableCorner), toolTipLayer, minimumSize);
            return pdfAction;
        }

        private PdfPoint AddStringToolTip(PdfPoint topRight, PdfCanvas pdfCanvas)
        {
            float maxWidth = 0;
            string[] splitter = { Environment.NewLine, "\n" };
            var lines = toolTipString.Split(splitter, StringSplitOptions.None);
            foreach (var text in lines)
            {
                maxWidth = Math.Max(maxWidth, font.GetWidth(text, 12));
            }
            maxWidth += 16;
            var height = lines.Length * 18f + 8;
            // The box's lower-left corner starts at the anchor's top-right and moves left or down
            // if the box would cross the page edge.
            topRight = LeftBottomCornerTable(page.GetPageSize(), new Rectangle(maxWidth, height), topRight);

            pdfCanvas.SetFillColor(Common.Conversion.Color(Enum.Color.ToolTipBackground))
                .SetStrokeColor(Common.Conversion.Color(Enum.Color.Black));
            pdfCanvas.MoveTo(topRight.GetX(), topRight.GetY());
            pdfCanvas.LineTo(topRight.GetX() + maxWidth, topRight.GetY());
            pdfCanvas.LineTo(topRight.GetX() + maxWidth, topRight.GetY() + height);
            pdfCanvas.LineTo(topRight.GetX(), topRight.GetY() + height);
            pdfCanvas.ClosePathFillStroke();

            
            pdfCanvas.BeginText().SetFontAndSize(font, 12).SetColor(iText.Kernel.Colors.DeviceRgb.BLACK, true);
            // The first baseline sits 18 below the box top and 8 in from the left; each following
            // line moves down 18.
            pdfCanvas.MoveText((float)topRight.GetX() + 8, (float)topRight.GetY() + height - 18);
            foreach (var text in lines)
            {
                pdfCanvas.ShowText(text);
                pdfCanvas.MoveText(0, -18);
            }
            pdfCanvas.EndText();
            return new PdfPoint(maxWidth, height);
        }

        /// <summary>
        /// Lays the table out against the page's effective area only to measure it. It then places
        /// the table in a 500 by 500 cell at the computed corner and draws that cell onto the
        /// canvas. Returns the measured width and height.
        /// </summary>
        private PdfPoint AddTableToolTip(Document document, PdfPoint topRight, PdfCanvas pdfCanvas)
        {
            var table = CreateToolTipTable();
            var cell = new Cell().Add(table)
                .SetPadding(0).SetMargin(0)
                .SetVerticalAlignment(VerticalAlignment.BOTTOM).SetHorizontalAlignment(HorizontalAlignment.LEFT)
                .SetBorder(Border.NO_BORDER).SetWidth(500).SetHeight(500);
            
            var page = this.page.GetPageSize();
            var area = document.GetPageEffectiveArea(new PageSize(page));

            var tableArea = table
                .CreateRendererSubTree()
                .SetParent(document.GetRenderer())
                .Layout(new LayoutContext(new LayoutArea(PageNumber, area))).GetOccupiedArea().GetBBox();
            topRight = LeftBottomCornerTable(page, tableArea, topRight);
            cell.SetRelativePosition((float) topRight.GetX(), 0,0, (float)topRight.GetY());
            new iText.Layout.Canvas(pdfCanvas, new Rectangle(500, 500)).Add(cell);
            return new PdfPoint(tableArea.GetWidth(), tableArea.GetHeight());
        }

        /// <summary>
        /// Computes how far the box would cross the right and top page edges and moves the corner
        /// back by that amount. For example, page width 595, x 550 and box width 100 give an
        /// overrun of -55, so x becomes 495. Overruns smaller than 1 unit leave the corner
        /// unchanged.
        /// </summary>
        private static PdfPoint LeftBottomCornerTable(Rectangle page, Rectangle tableArea, PdfPoint topRight)
        {
            // heightDiff is measured along the page width and widthDiff along the page height.
            // Math.Min with 0 keeps both zero or negative, so the corner never moves right or up.
            var heightDiff = Math.Min(
                page.GetWidth() - (topRight.GetX() + tableArea.GetWidth()), 0);
            var widthDiff = Math.Min(
                page.GetHeight() - (topRight.GetY() + tableArea.GetHeight()), 0);

            if (-1 < Math.Min(heightDiff, widthDiff))
                return topRight;

            return topRight.DeepCopy().Translate(new PdfPoint(heightDiff, widthDiff));
        }

        private iText.Layout.Element.Table CreateToolTipTable()
        {
            // One column, so each element becomes its own row inside a single black 1-pt table
            // border; the cells have no borders of their own.
            var tooltipTable = new iText.Layout.Element.Table(1)
                .SetBorder(new SolidBorder(iText.Kernel.Colors.DeviceRgb.BLACK, 1));

            foreach (var element in tooltip)
            {
                tooltipTable.AddCell(new Cell().Add(element).SetBorder(iText.Layout.Borders.Border.NO_BORDER));
            }

            tooltipTable.SetBackgroundColor(Common.Conversion.Color(Enum.Color.ToolTipBackground))
                .SetStrokeColor(Common.Conversion.Color(Enum.Color.Black));
            return tooltipTable;
        }
    }
}
