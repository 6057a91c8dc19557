// Stands in for iText 7 (not served here): renderers, kept to what FluentPDF calls: measuring an
// element in an area, the document's current area, and cell renderers that draw on top of a cell.
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using iText.Layout.Layout;

namespace iText.Layout.Renderer
{
    public interface IRenderer
    {
        IRenderer SetParent(IRenderer parent);

        LayoutResult Layout(LayoutContext layoutContext);
    }

    /// <summary>The canvas a renderer draws on, and its document.</summary>
    public class DrawContext
    {
        private readonly PdfDocument document;
        private readonly PdfCanvas canvas;

        public DrawContext(PdfDocument document, PdfCanvas canvas)
        {
            this.document = document;
            this.canvas = canvas;
        }

        public PdfCanvas GetCanvas() => canvas;

        public PdfDocument GetDocument() => document;
    }

    /// <summary>Measures an element: the box it takes when laid out at the top of an area.</summary>
    internal class ElementRenderer : IRenderer
    {
        private readonly IElement element;
        private IRenderer parent;

        internal ElementRenderer(IElement element)
        {
            this.element = element;
        }

        public IRenderer SetParent(IRenderer parent)
        {
            this.parent = parent;
            return this;
        }

        public LayoutResult Layout(LayoutContext layoutContext)
        {
            var area = layoutContext.GetArea();
            var box = area.GetBBox();
            var root = parent as DocumentRenderer;
            var size = Converter.Measure(element, root?.Style ?? new Style(), box.GetWidth(), root?.PdfDocument);
            return new LayoutResult(new LayoutArea(area.GetPageNumber(), new Rectangle(box.GetLeft(), box.GetTop() - size[1], size[0], size[1])));
        }
    }

    /// <summary>Draws on top of a cell once the cell is placed; GetOccupiedAreaBBox is the cell's box.</summary>
    public class CellRenderer : IRenderer
    {
        protected IElement modelElement;
        internal Rectangle OccupiedBox;

        public CellRenderer(Cell modelElement)
        {
            this.modelElement = modelElement;
        }

        public virtual IRenderer GetNextRenderer() => new CellRenderer((Cell)modelElement);

        /// <summary>The cell itself is drawn by the table; this draws nothing more.</summary>
        public virtual void Draw(DrawContext drawContext)
        {
        }

        public Rectangle GetOccupiedAreaBBox() => OccupiedBox;

        public IRenderer SetParent(IRenderer parent) => this;

        public LayoutResult Layout(LayoutContext layoutContext) => new ElementRenderer(modelElement).Layout(layoutContext);
    }
}
