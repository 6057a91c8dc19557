// Stands in for iText 7 (not served here): the properties shared by layout elements. They are
// read by the layout in this stand-in (see Layout/Flow.cs), which hands on to iTextSharp.
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Pdf.Action;
using iText.Layout.Borders;
using iText.Layout.Properties;
using iText.Layout.Renderer;

namespace iText.Layout.Element
{
    public interface IElement
    {
        IRenderer CreateRendererSubTree();
    }

    public interface IBlockElement : IElement
    {
    }

    /// <summary>An element added to a document before all its content exists, laid out as it is flushed.</summary>
    public interface ILargeElement : IElement
    {
        void SetDocument(Document document);

        void FlushContent();
    }

    /// <summary>Font, colours, alignment, spacing, borders and position of an element.</summary>
    public abstract class ElementProperties
    {
        internal PdfFont Font;
        internal float? FontSize;
        internal Color FontColor;
        internal bool Bold;
        internal bool Italic;
        internal bool Underline;
        internal float? MultipliedLeading;
        internal TextAlignment? TextAlign;
        internal HorizontalAlignment? HorizontalAlign;
        internal VerticalAlignment? VerticalAlign;
        internal readonly float?[] Margins = new float?[4];
        internal readonly float?[] Paddings = new float?[4];
        internal readonly Border[] Borders = new Border[4];
        internal Color Background;
        internal float? Width;
        internal float? Height;
        internal string Destination;
        internal PdfAction Action;
        internal float[] FixedPosition;
        internal float[] RelativePosition;
        internal IRenderer NextRenderer;

        internal float Margin(int side) => Margins[side] ?? 0;
    }

    /// <summary>Fluent setters; each returns the element itself.</summary>
    public abstract class AbstractElement<T> : ElementProperties, IElement where T : AbstractElement<T>
    {
        private T This => (T)this;

        public virtual IRenderer CreateRendererSubTree() => new ElementRenderer(this);

        public T SetFont(PdfFont font) { Font = font; return This; }

        public T SetFontSize(float fontSize) { FontSize = fontSize; return This; }

        public T SetFontColor(Color fontColor) { FontColor = fontColor; return This; }

        public T SetBold() { Bold = true; return This; }

        public T SetItalic() { Italic = true; return This; }

        public T SetUnderline() { Underline = true; return This; }

        public T SetTextAlignment(TextAlignment alignment) { TextAlign = alignment; return This; }

        public T SetHorizontalAlignment(HorizontalAlignment alignment) { HorizontalAlign = alignment; return This; }

        public T SetVerticalAlignment(VerticalAlignment alignment) { VerticalAlign = alignment; return This; }

        public T SetMargin(float margin) => SetMargins(margin, margin, margin, margin);

        public T SetMargins(float top, float right, float bottom, float left) => SetSides(Margins, top, right, bottom, left);

        public T SetMarginTop(float margin) { Margins[0] = margin; return This; }

        public T SetMarginRight(float margin) { Margins[1] = margin; return This; }

        public T SetMarginBottom(float margin) { Margins[2] = margin; return This; }

        public T SetMarginLeft(float margin) { Margins[3] = margin; return This; }

        public T SetPadding(float padding) => SetPaddings(padding, padding, padding, padding);

        public T SetPaddings(float top, float right, float bottom, float left) => SetSides(Paddings, top, right, bottom, left);

        public T SetPaddingTop(float padding) { Paddings[0] = padding; return This; }

        public T SetPaddingRight(float padding) { Paddings[1] = padding; return This; }

        public T SetPaddingBottom(float padding) { Paddings[2] = padding; return This; }

        public T SetPaddingLeft(float padding) { Paddings[3] = padding; return This; }

        public T SetBorder(Border border)
        {
            Borders[0] = Borders[1] = Borders[2] = Borders[3] = border;
            return This;
        }

        public T SetBorderRight(Border border) { Borders[1] = border; return This; }

        public T SetBorderLeft(Border border) { Borders[3] = border; return This; }

        public T SetBackgroundColor(Color color) { Background = color; return This; }

        /// <summary>Keeps nothing: no element here draws outlined text, and borders carry their own colour.</summary>
        public T SetStrokeColor(Color color) => This;

        public T SetWidth(float width) { Width = width; return This; }

        public T SetHeight(float height) { Height = height; return This; }

        /// <summary>Makes the element the target of the named destination.</summary>
        public T SetDestination(string destination) { Destination = destination; return This; }

        public T SetAction(PdfAction action) { Action = action; return This; }

        /// <summary>Places the element with its lower-left corner at (left, bottom) on the current page.</summary>
        public T SetFixedPosition(float left, float bottom, float width)
        {
            FixedPosition = new[] { left, bottom, width };
            return This;
        }

        /// <summary>Moves the element right by left - right and up by bottom - top.</summary>
        public T SetRelativePosition(float left, float top, float right, float bottom)
        {
            RelativePosition = new[] { left, top, right, bottom };
            return This;
        }

        /// <summary>Draws the element with this renderer.</summary>
        public void SetNextRenderer(IRenderer renderer) => NextRenderer = renderer;

        /// <summary>Sets the four sides, top, right, bottom, left, of margins or paddings.</summary>
        private T SetSides(float?[] sides, float top, float right, float bottom, float left)
        {
            sides[0] = top;
            sides[1] = right;
            sides[2] = bottom;
            sides[3] = left;
            return This;
        }
    }
}
