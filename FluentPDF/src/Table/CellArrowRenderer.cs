/*
 * Draws a table cell and then adds an arrow from a chosen anchor of the cell to a fixed target
 * point, on a PDF layer that starts hidden and that a link over the cell toggles. Draw scales a
 * copy of the target point, picks the start point from the cell's occupied box with
 * GetCellStartPoint, and passes both to CreateToolTipOnHiddenLayer. That method strokes the line
 * and arrow head on the last page, sets actionLayer as a side effect, adds a close area and
 * returns the toggle action. Draw then hands that action and actionLayer to
 * ActionCreator.CreateActionLink over the cell's box.
 */
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape.Structure.Common.Arrow;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Layer.Membership;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Layer;
using iText.Layout.Element;
using iText.Layout.Renderer;
using System;
using System.Collections.Generic;
using Color = FluentPDF.Enum.Color;

namespace FluentPDF.Table
{
    /// <summary>
    /// Cell renderer that keeps its arrow settings across iText's renderer chain; every setting is
    /// read-only except the two fields that each draw rebuilds.
    /// </summary>
    internal class CellArrowRenderer : CellRenderer
    {
        /// <summary>
        /// Target of the arrow before scaling; Draw never changes it and only scales a copy.
        /// </summary>
        private readonly PdfPoint arrowPoint;
        /// <summary>
        /// Which of the nine anchors of the cell's box the arrow starts from.
        /// </summary>
        private readonly LocationRectangle arrowCellLocationStart;
        private readonly Color arrowColor;
        private readonly IPdfBuilder pdfBuilder;
        private readonly TableBuilder tableBuilder;

        /// <summary>
        /// Written only by CreateToolTipOnHiddenLayer; stays null when no layer and no layer
        /// membership is found, and the link is then created with a null layer.
        /// </summary>
        private IPdfOCG actionLayer;

        /// <summary>
        /// Target of the arrow scaled by Conversion.PointToMillimeter, rebuilt at the start of each
        /// Draw.
        /// </summary>
        private PdfPoint scaledArrowPoint;

        internal CellArrowRenderer(
            iText.Layout.Element.Cell modelElement,
            PdfPoint arrowPoint,
            LocationRectangle arrowCellLocationStart,
            Color arrowColor,
            IPdfBuilder pdfBuilder,
            TableBuilder tableBuilder)
            : base(modelElement)
        {
            this.arrowPoint = arrowPoint;
            this.arrowCellLocationStart = arrowCellLocationStart;
            this.arrowColor = arrowColor;
            this.pdfBuilder = pdfBuilder;
            this.tableBuilder = tableBuilder;
        }

        /// <summary>
        /// Passes every arrow setting to the new renderer, so a cell that iText lays out again, for
        /// example on a split, still draws its arrow.
        /// </summary>
        public override IRenderer GetNextRenderer()
        {
            return new CellArrowRenderer(
                (iText.Layout.Element.Cell)this.modelElement,
                this.arrowPoint,
                this.arrowCellLocationStart,
                this.arrowColor,
                this.pdfBuilder,
                this.tableBuilder);
        }

        public override void Draw(DrawContext drawContext)
        {
            // Scale works on a copy, so the shared arrowPoint stays unscaled and a second draw of
            // the same settings, for example from a split cell, scales from the original point.
            this.scaledArrowPoint = this.arrowPoint.DeepCopy();
            this.scaledArrowPoint.Scale(Conversion.PointToMillimeter);
            base.Draw(drawContext);

            PdfCanvas canvas = drawContext.GetCanvas();
            iText.Kernel.Geom.Rectangle tableRectangle = this.GetOccupiedAreaBBox();
            PdfPoint cellStartPoint = this.GetCellStartPoint(tableRectangle);
            // The result is not drawn as a point; it is used as the offset in the next translation
            // of the target.
            PdfPoint arrowEndPoint = new PdfPoint(
                    new PdfPoint(cellStartPoint.GetX(), cellStartPoint.GetY()),
                    this.scaledArrowPoint).ConvertToUnitVector();
            canvas.SaveState();
            // A copy is translated so scaledArrowPoint stays unchanged for the arrow head and the
            // close area computed later.
            PdfPoint lineEnd = this.scaledArrowPoint.DeepCopy().Translate(arrowEndPoint, false);

            // C# evaluates arguments left to right, so CreateToolTipOnHiddenLayer runs and assigns
            // actionLayer before this.actionLayer is read as the fifth argument. The link covers
            // the cell's box, from its bottom-left to its top-right corner, on the document's last
            // page.
            ActionCreator.CreateActionLink(
                this.CreateToolTipOnHiddenLayer(drawContext.GetDocument(), cellStartPoint, lineEnd),
                drawContext.GetDocument().GetLastPage(),
                new PdfPoint(tableRectangle.GetLeft(), tableRectangle.GetBottom()),
                new PdfPoint(tableRectangle.GetRight(), tableRectangle.GetTop()),
                this.actionLayer,
                8);
        }

        /// <summary>
        /// Builds a new layer for the arrow, draws into it, and returns a toggle action for that
        /// layer; it also assigns actionLayer.
        /// </summary>
        private PdfAction CreateToolTipOnHiddenLayer(iText.Kernel.Pdf.PdfDocument pdfDocument, PdfPoint cellStartPoint, PdfPoint lineEnd)
        {
            string layerName = this.tableBuilder.LayerName;
            // When the table has no canvas, layerService is null, no membership is found, and the
            // arrow is drawn on the tooltip layer alone.
            LayerService layerService = this.tableBuilder.Canvas?.LayerService;

            PdfLayer tooltipLayer = new PdfLayer(string.Empty, pdfDocument);
            // Draws on the last page, the same page the link in Draw uses.
            PdfPage pdfPage = pdfDocument.GetLastPage();
            PdfCanvas pdfCanvas = new PdfCanvas(pdfPage);
            FluentPDF.Layer.Layer layer = layerService?.GetLayerWithName(layerName);

            IPdfOCG layerMembership = null;
            if (layer == null)
            {
                // LayerMemberShip object is created if layer does not exist
                LayerMemberShip li = layerService?.GetLayerMembership(layerName);
                if (li != null)
                {
                    // The link is tied to the existing membership, while the arrow goes on a
                    // membership for the new layer created from it.
                    this.actionLayer = li.GetPdfLayerMembership();
                    layerMembership = li.CreateToolTipLayerMembership(tooltipLayer);
                }
            }
            else
            {
                // MemberShip layer is created when layer is present on the canvas
                this.actionLayer = layer.GetPdfLayer();
                // Under the AllOn visibility policy, content is visible only when every layer in
                // the membership is on, so the arrow shows only while both the table's layer and
                // the tooltip layer are visible.
                PdfLayerMembership ofc = new PdfLayerMembership(pdfDocument);
                ofc.AddLayer(layer.GetPdfLayer());
                ofc.AddLayer(tooltipLayer);
                ofc.SetVisibilityPolicy(PdfName.AllOn);
                layerMembership = ofc;
            }

            // Falls back to the bare tooltip layer when neither branch produced a membership.
            if (layerMembership != null)
            {
                pdfCanvas.BeginLayer(layerMembership);
            }
            else
            {
                pdfCanvas.BeginLayer(tooltipLayer);
            }

            pdfCanvas.SaveState();
            // The tooltip layer starts hidden, stays off the layers panel and is not printed; only
            // the toggle action turns it on.
            tooltipLayer.SetView(false);
            tooltipLayer.SetOnPanel(false);
            tooltipLayer.SetPrint("ToolTips", false);
            pdfCanvas.SetLineWidth(0.3f);
            pdfCanvas.MoveTo(cellStartPoint.GetX(), cellStartPoint.GetY());
            pdfCanvas.LineTo(lineEnd.GetX(), lineEnd.GetY());
            pdfCanvas.SetStrokeColor(Conversion.Color(this.arrowColor));
            pdfCanvas.Stroke();

            // The angle uses the same start-to-target pair as the line, and the head is placed at
            // the untranslated target, while the line stops at lineEnd.
            double angle = new PdfPoint(new PdfPoint(cellStartPoint.GetX(), cellStartPoint.GetY()), this.scaledArrowPoint).GetAngle();
            Arrow.Head(pdfCanvas, new PdfPoint(this.scaledArrowPoint.GetX(), this.scaledArrowPoint.GetY()), angle, this.arrowColor);
            pdfCanvas.Stroke();
            pdfCanvas.RestoreState();
            pdfCanvas.EndLayer();

            // Action to show the layer is created
            PdfAction showLayerAction = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
            {
                new PdfActionOcgState(PdfName.Toggle, new List<PdfDictionary>
                {
                    tooltipLayer.GetPdfObject(),
                })
            });

            // Closing action is created
            PdfPoint min = cellStartPoint.DeepCopy().MinimumSize(this.scaledArrowPoint);
            // Both corners are computed on copies, so cellStartPoint is left unchanged; together
            // they bound the arrow's start and target for the close area.
            PdfPoint max = cellStartPoint.DeepCopy().MaximumSize(this.scaledArrowPoint);

            // The close area is bound to the same layer or membership the arrow was drawn into.
            CloseToolTipLayer closeToolTipLayer = layerMembership != null ? new CloseToolTipLayer(pdfPage, showLayerAction, min, max, layerMembership, 15) : new CloseToolTipLayer(pdfPage, showLayerAction, min, max, tooltipLayer, 15);
            closeToolTipLayer.Create();
            return showLayerAction;
        }

        /// <summary>
        /// Maps the anchor to a point on the box; a middle coordinate is bottom plus half the
        /// height, for example bottom 100 and top 140 give 120. An undefined enum value throws.
        /// </summary>
        private PdfPoint GetCellStartPoint(iText.Kernel.Geom.Rectangle cellRectangle)
        {
            switch (this.arrowCellLocationStart)
            {
                case LocationRectangle.LeftBottom:
                    return new PdfPoint(cellRectangle.GetLeft(), cellRectangle.GetBottom());
                case LocationRectangle.LeftMiddle:
                    return new PdfPoint(
                        cellRectangle.GetLeft(),
                        ((cellRectangle.GetTop() - cellRectangle.GetBottom()) / 2) + cellRectangle.GetBottom());
                case LocationRectangle.LeftTop:
                    return new PdfPoint(cellRectangle.GetLeft(), cellRectangle.GetTop());
                case LocationRectangle.CenterTop:
                    return new PdfPoint(
                        ((cellRectangle.GetRight() - cellRectangle.GetLeft()) / 2) + cellRectangle.GetLeft(),
                        cellRectangle.GetTop());
                case LocationRectangle.RightTop:
                    return new PdfPoint(cellRectangle.GetRight(), cellRectangle.GetTop());
                case LocationRectangle.RightMiddle:
                    return new PdfPoint(
                        cellRectangle.GetRight(),
                        ((cellRectangle.GetTop() - cellRectangle.GetBottom()) / 2) + cellRectangle.GetBottom());
                case LocationRectangle.RightBottom:
                    return new PdfPoint(cellRectangle.GetRight(), cellRectangle.GetBottom());
                case LocationRectangle.CenterBottom:
                    return new PdfPoint(
                        ((cellRectangle.GetRight() - cellRectangle.GetLeft()) / 2) + cellRectangle.GetLeft(),
                        cellRectangle.GetBottom());
                case LocationRectangle.Center:
                    return new PdfPoint(
                        ((cellRectangle.GetRight() - cellRectangle.GetLeft()) / 2) + cellRectangle.GetLeft(),
                        ((cellRectangle.GetTop() - cellRectangle.GetBottom()) / 2) + cellRectangle.GetBottom());
                default:
                    throw new ArgumentOutOfRangeException(nameof(this.arrowCellLocationStart), this.arrowCellLocationStart, null);
            }
        }
    }
}
