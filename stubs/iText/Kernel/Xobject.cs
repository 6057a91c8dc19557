// Stands in for iText 7 (not served here): form xobjects, made in the writer when first used.
using iText.Kernel.Geom;
using iTextSharp.text.pdf;

namespace iText.Kernel.Pdf.Xobject
{
    /// <summary>What an image element draws: a form or a raster image.</summary>
    public abstract class PdfXObject
    {
    }

    /// <summary>A raster image's data.</summary>
    public class PdfImageXObject : PdfXObject
    {
        internal readonly iText.IO.Image.ImageData Data;

        public PdfImageXObject(iText.IO.Image.ImageData data)
        {
            Data = data;
        }
    }

    /// <summary>A reusable drawing with its bounding box.</summary>
    public class PdfFormXObject : PdfXObject
    {
        private Rectangle bBox;
        private PdfTemplate template;

        public PdfFormXObject(Rectangle bBox)
        {
            this.bBox = bBox;
        }

        public PdfFormXObject MakeIndirect(PdfDocument document)
        {
            GetTemplate(document);
            return this;
        }

        public PdfFormXObject SetBBox(PdfArray bBox)
        {
            var n = bBox.Numbers;
            this.bBox = new Rectangle(n[0], n[1], n[2] - n[0], n[3] - n[1]);
            if (template != null)
            {
                template.BoundingBox = this.bBox.ToSharp();
            }

            return this;
        }

        public float GetWidth() => bBox.GetWidth();

        public float GetHeight() => bBox.GetHeight();

        internal Rectangle GetBBox() => bBox;

        internal PdfTemplate GetTemplate(PdfDocument document)
        {
            if (template == null)
            {
                template = PdfTemplate.CreateTemplate(document.Writer, bBox.GetWidth(), bBox.GetHeight());
                template.BoundingBox = bBox.ToSharp();
            }

            return template;
        }
    }
}
