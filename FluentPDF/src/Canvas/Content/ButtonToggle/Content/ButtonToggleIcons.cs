/*
 * Draws the button's icon into a PDF canvas, once inside the hidden layer and once inside the
 * visible layer. The hidden copy gets a half-opaque white rectangle over the fade rectangle, so it
 * looks dimmed. Both copies are placed in the same icon rectangle, so they overlap exactly. A null
 * icon draws nothing.
 */
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Extgstate;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content.ButtonToggle.Content
{
    internal class ButtonToggleIcons
    {
        private readonly IBlockElement icon;
        private readonly FluentPDF.Layer.Layer visibleLayer;
        private readonly FluentPDF.Layer.Layer hiddenLayer;
        private readonly PdfCanvas pdfCanvas;
        private readonly Rectangle fadeInvisibleIconRectangle;
        private readonly Rectangle iconRectangle;
        public ButtonToggleIcons(IBlockElement icon, FluentPDF.Layer.Layer visibleLayer, FluentPDF.Layer.Layer hiddenLayer, PdfCanvas pdfCanvas,
            Rectangle fadeInvisibleIconRectangle, Rectangle iconRectangle)
        {
            this.icon = icon;
            this.visibleLayer = visibleLayer;
            this.hiddenLayer = hiddenLayer;
            this.pdfCanvas = pdfCanvas;
            this.fadeInvisibleIconRectangle = fadeInvisibleIconRectangle;
            this.iconRectangle = iconRectangle;
        }
        
        public void AddInvisibleIcon()
        {
            if (icon == null)
            {
                return;
            }
            // Saving and restoring around each layer keeps the white fill colour and the 0.5
            // opacity from reaching later drawing.
            pdfCanvas.SaveState();
            pdfCanvas.BeginLayer(hiddenLayer.GetPdfLayer());
            CreateIcon();
            // Painted after the icon, so it covers it, including the eye column when given the
            // creator's full rectangle.
            pdfCanvas.SetFillColor(DeviceRgb.WHITE)
                .SetExtGState(new PdfExtGState().SetFillOpacity(0.5f))
                .Rectangle(fadeInvisibleIconRectangle)
                .Fill();
            pdfCanvas.EndLayer();
            pdfCanvas.RestoreState();
        }

        public void AddVisibleIcon()
        {
            if (icon == null)
            {
                return;
            }
            pdfCanvas.SaveState();
            pdfCanvas.BeginLayer(visibleLayer.GetPdfLayer());
            CreateIcon();
            pdfCanvas.EndLayer();
            pdfCanvas.RestoreState();
        }

        /// <summary>
        /// A new layout canvas bounded by iconRectangle places the icon within it. Both layer
        /// methods call this.
        /// </summary>
        public void CreateIcon()
        {
            iText.Layout.Canvas layoutCanvas = new iText.Layout.Canvas(pdfCanvas, iconRectangle);
            layoutCanvas.Add(icon);
        }
    }
}
