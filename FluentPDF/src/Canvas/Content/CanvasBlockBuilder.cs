/*
 * Collects iText block elements, measures them as a single-column borderless table, renders that
 * table into a form XObject stored as an image under a per-instance key, and later draws that
 * image on the page canvas inside an optional layer. Construct must run first, because every
 * placement and setting method reads canvasObject. A placement method sets the anchor, Build
 * measures the size and stores the image, and Create renders the image again at the current size
 * and places it at the aligned corner. The first added element that carries an action supplies the
 * action, and CreateAction places it over the same aligned corners as the drawn image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.Images;
using FluentPDF.Layer;
using iText.IO.Image;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Layout;

// ReSharper disable ClassTooBig

namespace FluentPDF.Canvas.Content
{
    internal class CanvasBlockBuilder : ICanvasBlockBuilder, ICanvasObject
    {
        /// <summary>
        /// Anchor before the alignment shift is applied. The field is readonly, so placement,
        /// offset and scaling change it only through the PdfPoint methods called on it.
        /// </summary>
        private readonly PdfPoint lowerLeftCorner = new PdfPoint(0, 0);

        /// <summary>
        /// Measured width and height of the stacked elements. It stays (0,0) until Build calls
        /// GetBlockElementSize, and Image, RightTopCorner and OffsetAlignment all read it.
        /// </summary>
        private PdfPoint size = new PdfPoint(0, 0);

        private readonly List<IBlockElement> elementsObject = new List<IBlockElement>();

        /// <summary>
        /// Key under which the rendered image is stored and then read back by ReadCanvas in Create.
        /// It is unique per instance, so two blocks never share one stored image.
        /// </summary>
        private readonly string guid = Guid.NewGuid().ToString();

        /// <summary>
        /// Bottom here, together with Left below, gives a zero shift in OffsetAlignment, so the
        /// anchor is the block's lower-left corner.
        /// </summary>
        private FluentPDF.Enum.VerticalAlignment verticalAlignment = FluentPDF.Enum.VerticalAlignment.Bottom;

        private FluentPDF.Enum.HorizontalAlignment horizontalAlignment = FluentPDF.Enum.HorizontalAlignment.Left;

        private CanvasObject canvasObject;

        private FluentPDF.Action.Action<IContentToolTipBuilder<ICanvasBuilderFacade>> action;

        private string layerName;

        public IAction<IContentBuilder<ICanvasBuilderFacade>> Action => action;

        /// <summary>
        /// Stored on the shared canvasObject, so the offset reaches only placements made after this
        /// call, because they add OffsetFromOriginalOrigo; anchors that are already set keep their
        /// value.
        /// </summary>
        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            canvasObject.OffsetFromOriginalOrigo = point;
            return this;
        }

        public IContentBuilder<ICanvasBuilderFacade> Add(IBlockElement element)
        {
            elementsObject.Add(element);
            return this;
        }

        public IContentBuilder<ICanvasBuilderFacade> Add(IEnumerable<IBlockElement> elements)
        {
            elementsObject.AddRange(elements);
            return this;
        }

        /// <summary>
        /// The element is both laid out and offered as the source of this block's action;
        /// AddActionFromBlockElement ignores it once an earlier element has already supplied one.
        /// </summary>
        public IContentBuilder<ICanvasBuilderFacade> Add(BlockElementAction element)
        {
            elementsObject.Add(element.Build());
            AddActionFromBlockElement(element);
            return this;
        }

        public IContentBuilder<ICanvasBuilderFacade> Add(IEnumerable<BlockElementAction> elements)
        {
            // Materialised so the sequence is enumerated only once, yet serves both the building
            // step and the action extraction.
            var elementList = elements.ToList();
            elementsObject.AddRange(elementList.Select(x => x.Build()));
            foreach (var element in elementList)
            {
                AddActionFromBlockElement(element);
            }

            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            // Size is measured first because Image() sizes the XObject and its bounding box from
            // it; an image rendered with no Build before it would be zero-sized.
            size = GetBlockElementSize();
            Images.Images.SetImageToReference(guid, Image());
            return canvasObject.CanvasBuilder;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> RelativeToPage(double x, double y)
        {
            // The chain's result is not assigned, so the placement takes effect only through what
            // Add, Scale and Add do to lowerLeftCorner itself. The coordinates are converted with
            // Conversion.PointToMillimeter, and the canvas translation is added after that.
            lowerLeftCorner.Add(new PdfPoint(x, y)).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> RelativeToCanvas(double x, double y)
        {

            // Uses the same chain as RelativeToPage, so both produce the same anchor for the same
            // input.
            lowerLeftCorner.Add(new PdfPoint(x, y)).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> HereAt(double x)
        {
            // The y value comes from the builder's current vertical cursor, so the block lands at
            // the page's present writing position.
            lowerLeftCorner.Add(new PdfPoint(x, canvasObject.PdfBuilder.Get.YCursorPositionPage())).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> AddToLayer(string layer)
        {
            layerName = layer;
            return this;
        }

        /// <summary>
        /// Copies the action from the first element that has one; once action.GetHasAction() is
        /// true, later elements are skipped. A tooltip takes priority over a named reference, and
        /// when there is neither, the hyperlink and the reference name are both passed to
        /// ReferenceTo.
        /// </summary>
        private void AddActionFromBlockElement(BlockElementAction blockElement)
        {
            if (!blockElement.HasAction())
            {
                return;
            }

            if (action.GetHasAction())
            {
                return;
            }

            if (blockElement.HasToolTip())
            {
                // A null tooltip string means the element's tooltip is given as content, not as
                // text with a font.
                if (blockElement.GetToolTipString() == null)
                {
                    action.ToolTip().Add(blockElement.ToolTip());
                }
                else
                {
                    action.ToolTip(blockElement.GetToolTipString(), blockElement.GetToolTipFont());
                }
            }
            else if (blockElement.GetHasReferenceTo())
            {
                action.ReferenceTo(blockElement.GetReferenceNameTo());
            }
            else
            {
                if (blockElement.GetHasHyperlink())
                {
                    action.ReferenceTo(blockElement.GetHyperlink());
                }

                action.ReferenceTo(blockElement.GetReferenceNameTo());
            }
        }

        public PdfPoint LeftLowerCorner()
        {
            // Works on a copy, so repeated calls don't add the alignment shift to the stored
            // anchor again and again.
            return lowerLeftCorner.DeepCopy().Add(OffsetAlignment());
        }

        public PdfPoint RightTopCorner()
        {
            // The top-right corner is the aligned lower-left corner plus the measured size.
            return LeftLowerCorner().DeepCopy().Add(size);
        }

        public void Create()
        {
            LayerService service = canvasObject.GetLayerService();
            // Renders the image again so it matches size after any ScaleEverything call made since
            // Build.
            Images.Images.SetImageToReference(guid, Image());
            service.BeginLayer(layerName);
            // Done before LeftLowerCorner is called, so the drawn rectangle uses the anchor
            // shifted by the canvas builder's Offset.
            lowerLeftCorner.Subtract(canvasObject.CanvasBuilder.Offset);
            var imageLowerLeftCorner = LeftLowerCorner();
            // Width and height for the image builder undo the Conversion.PointToMillimeter factor;
            // the rectangle below uses size unchanged.
            var imageSize = size.DeepCopy().Scale(1 / Conversion.PointToMillimeter);
            var image = canvasObject.PdfBuilder.Add
                .Images().ImageFromStream().ReadCanvas(guid)
                .Width(imageSize.GetX())
                .Height(imageSize.GetY()).Build();
            var rect = new iText.Kernel.Geom.Rectangle((float)imageLowerLeftCorner.GetX(), (float)imageLowerLeftCorner.GetY(), (float)size.GetX(), (float)size.GetY());
            // Drawn between BeginLayer and EndLayer, so the image belongs to layerName.
            new iText.Layout.Canvas(service.GetPdfCanvas(), rect).Add(image.Build());
            service.EndLayer();
        }

        public CloseToolTipLayer CreateAction()
        {
            // Uses the same aligned corners as Create, so the action area lies over the drawn
            // block.
            return action.CreateAction(canvasObject.CanvasBuilder.Page, LeftLowerCorner(), RightTopCorner(), canvasObject.GetLayerService(), layerName, 6);
        }

        /// <summary>
        /// Returns the shift from the anchor to the block's lower-left corner. For example, with
        /// size (40,10), Top and Center give (-20,-10), so the anchor becomes the top centre.
        /// Baseline is handled like Bottom, and any other value throws.
        /// </summary>
        private PdfPoint OffsetAlignment()
        {
            var invertedAlignmentPoint = new PdfPoint(0, 0);
            switch (verticalAlignment)
            {
                case FluentPDF.Enum.VerticalAlignment.Top:
                    invertedAlignmentPoint.Add(new PdfPoint(0, -size.GetY()));
                    break;
                case FluentPDF.Enum.VerticalAlignment.Middle:
                    invertedAlignmentPoint.Add(new PdfPoint(0, -size.GetY() * 0.5));
                    break;
                case FluentPDF.Enum.VerticalAlignment.Baseline:
                case FluentPDF.Enum.VerticalAlignment.Bottom:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (horizontalAlignment)
            {
                case FluentPDF.Enum.HorizontalAlignment.Center:
                    invertedAlignmentPoint.Add(new PdfPoint(-size.GetX() / 2, 0));
                    break;
                case FluentPDF.Enum.HorizontalAlignment.Right:
                    invertedAlignmentPoint.Add(new PdfPoint(-size.GetX(), 0));
                    break;
                case FluentPDF.Enum.HorizontalAlignment.Left:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return invertedAlignmentPoint;
        }

        public void SetGroup()
        {
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.CanvasBlockBuilder;
        }

        public long GetZIndex()
        {
            return CanvasType.PointForceBuilder.GetZIndex(canvasObject.ZIndex);
        }

        public string GetReferenceName()
        {
            return canvasObject.BuildReference;
        }

        public string GetLayerName()
        {
            return layerName;
        }

        public string GetGroupName()
        {
            return canvasObject.GroupName;
        }

        /// <summary>
        /// Must be called before any other member. It binds the shared canvasObject and creates the
        /// action tied to this builder.
        /// </summary>
        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            canvasObject = inputCanvasObject;
            action = new FluentPDF.Action.Action<IContentToolTipBuilder<ICanvasBuilderFacade>>(this, canvasObject);
            return this;
        }

        public ICanvasBlockBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> VerticalAlignment(FluentPDF.Enum.VerticalAlignment verticalAlignmentBlockElements)
        {
            verticalAlignment = verticalAlignmentBlockElements;
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment horizontalAlignmentBlockElements)
        {
            horizontalAlignment = horizontalAlignmentBlockElements;
            return this;
        }

        /// <summary>
        /// The block has no font size of its own, so this only scales the anchor and the size.
        /// </summary>
        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            lowerLeftCorner.Scale(scalingFactor);
            size.Scale(scalingFactor);
        }

        public ICanvasBlockBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
        }

        /// <summary>
        /// Draws the elements into a form XObject exactly size wide and tall, one cell per element,
        /// with no border, padding or margin, and wraps it as a margin-free Image. The table is
        /// built the same way as in GetBlockElementSize, so the content fits the measured box.
        /// </summary>
        private iText.Layout.Element.Image Image()
        {
            PdfDocument pdfDocument = canvasObject.PdfBuilder.Document.GetPdfDocument();
            var width = (float)size.GetX();
            var height = (float)size.GetY();
            var rect = new iText.Kernel.Geom.Rectangle(0, 0, width, height);
            var xObject = new PdfFormXObject(rect);
            // Registers the XObject as an indirect object of the document before a canvas draws
            // into it.
            xObject.MakeIndirect(pdfDocument);
            var redCanvas = new iText.Layout.Canvas(new PdfCanvas(xObject, pdfDocument), rect);
            var table = new iText.Layout.Element.Table(1)
                .SetBorder(iText.Layout.Borders.Border.NO_BORDER);
            foreach (var element in elementsObject)
            { 
                table.AddCell(new Cell().Add(element).SetPadding(0).SetMargin(0).SetBorder(iText.Layout.Borders.Border.NO_BORDER));
            }

            table.SetMargin(0).SetPadding(0);
            redCanvas.Add(table);
            // The bounding box is set again after drawing, to the same measured rectangle.
            xObject.SetBBox(new PdfArray(rect));
            return new iText.Layout.Element.Image(xObject).SetMargins(0, 0, 0, 0).SetPaddings(0, 0, 0, 0);
        }

        /// <summary>
        /// Measures the stacked elements by laying out the same borderless one-column table in a
        /// 100000 by 100000 area. The table is attached to the document's renderer, and the result
        /// is the width and height of its occupied box.
        /// </summary>
        internal PdfPoint GetBlockElementSize()
        {
            var table = new iText.Layout.Element.Table(1)
                .SetBorder(iText.Layout.Borders.Border.NO_BORDER);
            foreach (var element in elementsObject)
            {
                table.AddCell(new Cell().Add(element).SetPadding(0).SetMargin(0).SetBorder(iText.Layout.Borders.Border.NO_BORDER));
            }

            table.SetMargin(0).SetPadding(0);
            Rectangle box = table
                .CreateRendererSubTree()
                .SetParent(canvasObject.PdfBuilder.Document.GetRenderer())
                .Layout(new LayoutContext(new LayoutArea(0, new PageSize(100000, 100000))))
                .GetOccupiedArea().GetBBox();
            return new PdfPoint(box.GetWidth(), box.GetHeight());
        }
    }
}
