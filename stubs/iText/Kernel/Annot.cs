// Stands in for iText 7 (not served here): link annotations.
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Layer;
using SharpAnnotation = iTextSharp.text.pdf.PdfAnnotation;

namespace iText.Kernel.Pdf.Annot
{
    /// <summary>An annotation on a page: its area, border and the layer it shows with.</summary>
    public abstract class PdfAnnotation
    {
        public static readonly PdfName HIGHLIGHT_INVERT = new PdfName(SharpAnnotation.HighlightInvert);

        protected readonly Rectangle Rect;
        private PdfArray border;
        private IPdfOCG layer;

        protected PdfAnnotation(Rectangle rect)
        {
            Rect = rect;
        }

        /// <summary>
        /// Stored until ToSharp builds the annotation, whereas iText 7 puts the Border entry into
        /// the annotation dictionary as soon as this is called.
        /// </summary>
        public PdfAnnotation SetBorder(PdfArray border)
        {
            this.border = border;
            return this;
        }

        public PdfAnnotation SetLayer(IPdfOCG layer)
        {
            this.layer = layer;
            return this;
        }

        internal virtual SharpAnnotation ToSharp(iTextSharp.text.pdf.PdfWriter writer)
        {
            var annotation = new SharpAnnotation(writer, Rect.ToSharp());
            if (border != null)
            {
                annotation.Put(iTextSharp.text.pdf.PdfName.Border, border.Value);
            }

            if (layer != null)
            {
                annotation.Layer = layer.Ocg;
            }

            return annotation;
        }
    }

    /// <summary>A link: clicking the area runs its action.</summary>
    public class PdfLinkAnnotation : PdfAnnotation
    {
        private PdfName highlightMode;
        private PdfAction action;

        public PdfLinkAnnotation(Rectangle rect) : base(rect)
        {
        }

        public PdfLinkAnnotation SetHighlightMode(PdfName highlightMode)
        {
            this.highlightMode = highlightMode;
            return this;
        }

        public PdfLinkAnnotation SetAction(PdfAction action)
        {
            this.action = action;
            return this;
        }

        internal override SharpAnnotation ToSharp(iTextSharp.text.pdf.PdfWriter writer)
        {
            var annotation = base.ToSharp(writer);
            annotation.Put(iTextSharp.text.pdf.PdfName.Subtype, iTextSharp.text.pdf.PdfName.Link);
            if (highlightMode != null)
            {
                annotation.SetHighlighting(highlightMode.Name);
            }

            if (action != null)
            {
                annotation.Put(iTextSharp.text.pdf.PdfName.A, action.Action);
            }

            return annotation;
        }
    }
}
