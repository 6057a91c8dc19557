/*
 * Builds one icon glyph as a paragraph in an icon font chosen by family, through a fluent chain.
 * The constructor creates the paragraph with the font and zero margin and padding; margin and
 * padding setters change that paragraph at once, while size and color wait in textStyleObject
 * until Build applies them. Build then wraps the paragraph in a BlockElementAction according to
 * the action settings, checking tooltip, reference and hyperlink in that order. AddToDocumentHere
 * builds and adds the result to the document and hands the chain back to the PDF builder.
 */
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Reference;
using FluentPDF.Enum;
using FluentPDF.Text.Style;
using iText.Kernel.Font;
using iText.Layout.Element;
using System;

namespace FluentPDF.Text.FontAwesome
{
    internal class FontBuilder : IFontBuilder
    {
        /// <summary>
        /// Holds size and color until CreateParagraph copies them onto the paragraph.
        /// </summary>
        private readonly TextStyle textStyleObject = new TextStyle();
        private readonly IPdfBuilder pdfBuilder;
        private readonly Enum.FontFamily fontFamily;
        private readonly FluentPDF.Action.Action<IFontBuilder> action;
        /// <summary>
        /// Destination name for the paragraph; null or empty means no destination is set.
        /// </summary>
        private string paragraphReferenceForThis;
        /// <summary>
        /// Single paragraph shared by every call; each Build wraps this same instance.
        /// </summary>
        private readonly Paragraph paragraph;

        internal FontBuilder(IPdfBuilder pdfBuilder, Enum.FontFamily fontFamily, string unicodeString)
        {
            this.pdfBuilder = pdfBuilder;
            this.fontFamily = fontFamily;
            this.action = new FluentPDF.Action.Action<IFontBuilder>(this, pdfBuilder);
            // GetFont runs here, so an unsupported font family throws while the builder is being
            // constructed.
            this.paragraph = new Paragraph(unicodeString).SetFont(this.GetFont()).SetMargin(0f).SetPadding(0f);
        }

        public IAction<IFontBuilder> Action => this.action;

        public IFontBuilder Size(Enum.FontSize size)
        {
            this.textStyleObject.Size = Conversion.FontSize(size);
            return this;
        }

        public IFontBuilder Size(double fontSize)
        {
            // The double is narrowed to float, the type the style stores.
            this.textStyleObject.Size = (float)fontSize;
            return this;
        }

        public IFontBuilder Color(Enum.Color color)
        {
            this.textStyleObject.Color = color;
            return this;
        }

        public IFontBuilder ReferenceForThis(string referenceName)
        {
            this.paragraphReferenceForThis = referenceName;
            return this;
        }

        /// <summary>
        /// Builds and adds the element, then returns the PDF builder so the chain goes on at
        /// document level.
        /// </summary>
        public IPdfBuilder AddToDocumentHere()
        {
            this.pdfBuilder.Document.Add(this.Build());
            return this.pdfBuilder;
        }

        /// <summary>
        /// Applies size, color and destination on every call, then chooses the wrapper: no action
        /// gives a plain element, and a tooltip wins over a reference, which wins over a hyperlink.
        /// </summary>
        public BlockElementAction Build()
        {
            this.CreateParagraph();
            this.SetReferenceForThis();

            if (!this.action.GetHasAction())
            {
                return new BlockElementAction(this.paragraph);
            }

            if (this.action.GetHasToolTip())
            {
                // A tooltip string takes precedence over a tooltip made of block elements.
                if (this.action.GetToolTipString() != null)
                {
                    return new BlockElementAction(
                        this.paragraph,
                        this.action.GetToolTipString(),
                        this.action.GetToolTipStringFont(),
                        true);
                }
                else
                {
                    return new BlockElementAction(this.paragraph, this.action.GetToolTip(), true);
                }
            }

            if (this.action.GetHasReferenceTo())
            {
                return new BlockElementAction(this.paragraph, this.action.GetReferenceTo(), true);
            }

            if (this.action.GetHasHyperlink())
            {
                return new BlockElementAction(this.paragraph, this.action.GetURI(), true, true);
            }

            // Reached when an action is flagged but none of the three known kinds is set.
            return new BlockElementAction(this.paragraph);
        }

        public IFontBuilder SetMargin(double marginAll)
        {
            this.SetMargin(marginAll, marginAll);
            return this;
        }

        /// <summary>
        /// SetMargin(2, 5) gives left and right 2 and top and bottom 5; SetMargin(x) is
        /// SetMargin(x, x).
        /// </summary>
        public IFontBuilder SetMargin(double leftRightMargin, double topBottomMargin)
        {
            this.SetMarginLeft(leftRightMargin);
            this.SetMarginRight(leftRightMargin);
            this.SetMarginTop(topBottomMargin);
            this.SetMarginBottom(topBottomMargin);
            return this;
        }

        public IFontBuilder SetMarginLeft(double marginLeft)
        {
            this.paragraph.SetMarginLeft((float)marginLeft);
            return this;
        }

        public IFontBuilder SetMarginTop(double marginTop)
        {
            this.paragraph.SetMarginTop((float)marginTop);
            return this;
        }

        public IFontBuilder SetMarginRight(double marginRight)
        {
            this.paragraph.SetMarginRight((float)marginRight);
            return this;
        }

        public IFontBuilder SetMarginBottom(double marginBottom)
        {
            this.paragraph.SetMarginBottom((float)marginBottom);
            return this;
        }

        public IFontBuilder SetPadding(double paddingAll)
        {
            this.SetPadding(paddingAll, paddingAll);
            return this;
        }

        /// <summary>
        /// Same split as margins: the first value goes to left and right, the second to top and
        /// bottom.
        /// </summary>
        public IFontBuilder SetPadding(double leftRightPadding, double topBottomPadding)
        {
            this.SetPaddingLeft(leftRightPadding);
            this.SetPaddingRight(leftRightPadding);
            this.SetPaddingTop(topBottomPadding);
            this.SetPaddingBottom(topBottomPadding);
            return this;
        }

        public IFontBuilder SetPaddingLeft(double paddingLeft)
        {
            this.paragraph.SetPaddingLeft((float)paddingLeft);
            return this;
        }

        public IFontBuilder SetPaddingTop(double paddingTop)
        {
            this.paragraph.SetPaddingTop((float)paddingTop);
            return this;
        }

        public IFontBuilder SetPaddingRight(double paddingRight)
        {
            this.paragraph.SetPaddingRight((float)paddingRight);
            return this;
        }

        public IFontBuilder SetPaddingBottom(double paddingBottom)
        {
            this.paragraph.SetPaddingBottom((float)paddingBottom);
            return this;
        }

        /// <summary>
        /// Font size is always set, while color is set only when it is not Black, so Black leaves
        /// the paragraph's own color in place.
        /// </summary>
        internal void CreateParagraph()
        {
            this.paragraph.SetFontSize(this.textStyleObject.Size);
            if (this.textStyleObject.Color != Enum.Color.Black)
            {
                this.paragraph.SetFontColor(Conversion.Color(this.textStyleObject.Color));
            }
        }

        /// <summary>
        /// Maps each of the four supported families to its font; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private PdfFont GetFont()
        {
            switch (this.fontFamily)
            {
                case Enum.FontFamily.FontAwesomeRegular:
                    return Fonts.FontAwesomeRegular;
                case Enum.FontFamily.FontAwesomeSolid:
                    return Fonts.FontAwesomeSolid;
                case Enum.FontFamily.FontAwesomeBrand:
                    return Fonts.FontAwesomeBrands;
                case Enum.FontFamily.ModernUI:
                    return Fonts.ModernUIIcons;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetReferenceForThis()
        {
            if (!string.IsNullOrEmpty(this.paragraphReferenceForThis))
            {
                this.paragraph.SetDestination(this.paragraphReferenceForThis);
            }
        }

        /// <summary>
        /// Explicit interface member that returns the runtime type.
        /// </summary>
        Type IFluentInterface.GetType() => this.GetType();
    }
}
