/*
 * Builds a heading paragraph for one section level, from chapter down to Sub6Section, through
 * fluent text, style and action calls. Text accumulates in the inherited string buffer. Build puts
 * the current section index in front of the text, styles the result, sets a named destination and
 * registers a bookmark. It then wraps the paragraph in a BlockElementAction carrying at most one
 * action. AddToDocumentHere adds that result to the document, or, when a layer name is set, draws
 * the text straight onto that canvas layer and moves the cursor down.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Canvas.Content.Text;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Reference;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;
using iText.Kernel.Font;
using iText.Layout.Element;

namespace FluentPDF.Text.Sections
{
    internal class SectionBuilder : UnicodeTextBuilder<ISectionBuilder>, ISectionBuilder, IFluentInterface
    {
        private readonly FluentPDF.Action.Action<ISectionBuilder> action;
        private readonly Canvas.CanvasBuilder canvasBuilder;
        private readonly SectionType sectionType;
        private Paragraph paragraph;
        private bool isSectionNumberAndBookmarkRemoved;
        private bool isSectionNumberRemoved;
        private string canvasLayerName;
        /// <summary>
        /// A new GUID by default, so each heading gets a unique destination name even when
        /// ReferenceForThis is never called.
        /// </summary>
        protected string ParagraphReferenceForThis = Guid.NewGuid().ToString();
        internal TextStyle TextStyleObject = new TextStyle();

        internal SectionBuilder(IPdfBuilder pdfBuilder, Canvas.CanvasBuilder canvasBuilder, SectionType type)
        {
            PdfBuilder = pdfBuilder;
            this.canvasBuilder = canvasBuilder;
            sectionType = type;
            // Must run before the TextStyleBuilder is created, because it replaces TextStyleObject
            // and the builder keeps the instance it receives.
            SetDefaultStyle();
            action = new FluentPDF.Action.Action<ISectionBuilder>(this, new Canvas.CanvasObject(pdfBuilder, canvasBuilder));
            TextStyle = new TextStyleBuilder<ISectionBuilder>(this, TextStyleObject);
            // Makes the inherited Append methods return this builder, so text calls chain with
            // section calls.
            SetBuilder(this);
        }

        public IAction<ISectionBuilder> Action => action;

        public ITextStyleBuilder<ISectionBuilder> TextStyle { get; }

        public ISectionBuilder Text()
        {
            return this;
        }

        public ISectionBuilder Text(string text)
        {
            Append(text);
            return this;
        }

        public ISectionBuilder Text(double value)
        {
            Append(PdfBuilder.Settings.Decimal.ConvertValue(value));
            return this;
        }

        public ISectionBuilder RemoveSectionNumberAndBookmark(bool hide = true)
        {
            // Hiding the bookmark also hides the number; RemoveSectionNumber alone leaves the
            // bookmark.
            isSectionNumberAndBookmarkRemoved = hide;
            isSectionNumberRemoved = hide;
            return this;
        }

        public ISectionBuilder RemoveSectionNumber(bool hide = true)
        {
            isSectionNumberRemoved = hide;
            return this;
        }

        public ISectionBuilder ReferenceForThis(string referenceName)
        {
            ParagraphReferenceForThis = referenceName;
            return this;
        }

        public BlockElementAction Build()
        {
            // On a repeated Build, a new paragraph holding the whole accumulated text is nested in
            // the earlier one, since the text buffer is never cleared here.
            if (paragraph != null)
                paragraph.Add(CreateParagraph());
            else
                paragraph = CreateParagraph();

            SetReferenceForThis();
            paragraph.SetPadding(0).SetMargin(0);
            // The last argument decides whether the section number appears in the bookmark.
            if (!isSectionNumberAndBookmarkRemoved)
                Sections.CreateBookMark(PdfBuilder, sectionType, GetText(), ParagraphReferenceForThis,
                    !isSectionNumberRemoved);

            // Only one action is carried over, in the order tooltip, reference, hyperlink.
            // isParagraph is passed as true, so the element is measured through the table wrapper.
            if (!action.GetHasAction())
                return new BlockElementAction(paragraph);

            if (action.GetHasToolTip())
            {
                if (action.GetToolTipString() != null)
                    return new BlockElementAction(paragraph, action.GetToolTipString(), action.GetToolTipStringFont(),
                        true);
                return new BlockElementAction(paragraph, action.GetToolTip(), true);
            }

            if (action.GetHasReferenceTo())
                return new BlockElementAction(paragraph, action.GetReferenceTo(), true);
            if (action.GetHasHyperlink())
                return new BlockElementAction(paragraph, action.GetURI(), true, true);
            return new BlockElementAction(paragraph);
        }

        public IPdfBuilder AddToDocumentHere()
        {
            if (!string.IsNullOrWhiteSpace(canvasLayerName))
            {
                // The text is drawn 1.5 font sizes below the scaled cursor, and the cursor then
                // drops by twice the font size divided by the same factor. With size 20 and cursor
                // 700, the text y is 700 × PointToMillimeter − 30 and the new cursor is 700 − 40 /
                // PointToMillimeter.
                var yCP = PdfBuilder.Get.YCursorPositionPage();
                // Empty text returns before the layer is begun, so no layer is opened and no
                // bookmark is made.
                if (string.IsNullOrEmpty(GetText())) return PdfBuilder;
                canvasBuilder.LayerService.BeginLayer(canvasLayerName);
                new CanvasText(canvasBuilder.PdfCanvas,
                    new PdfPoint(PdfBuilder.Document.GetLeftMargin(),
                        yCP * Conversion.PointToMillimeter - TextStyleObject.Size * 1.5),
                    GetText(), TextStyleObject.Color, TextStyleObject.Size).Create();
                PdfBuilder.Set.CursorPositionPage(0, yCP - TextStyleObject.Size / Conversion.PointToMillimeter * 2);
                canvasBuilder.LayerService.EndLayer();
                if (!isSectionNumberAndBookmarkRemoved)
                    Sections.CreateBookMark(PdfBuilder, sectionType, GetText(), ParagraphReferenceForThis,
                        !isSectionNumberRemoved);
                return PdfBuilder;
            }

            // Build runs only here on this path, and it also registers the bookmark.
            PdfBuilder.Document.Add(Build());
            return PdfBuilder;
        }

        public ISectionBuilder AddToLayer(string layer)
        {
            canvasLayerName = layer;
            return this;
        }

        private Paragraph CreateParagraph()
        {
            var tempSectionIndex = "";
            // The index text goes directly before the heading text; when either removal flag is
            // set, the heading is the text alone.
            if (!isSectionNumberAndBookmarkRemoved && !isSectionNumberRemoved)
                tempSectionIndex = Sections.GetSectionIndex(PdfBuilder, sectionType);
            tempSectionIndex += GetText();
            var paragraph = new Paragraph(tempSectionIndex);
            return TextStyleObject.Style(paragraph)
                .SetFont(Fonts.Regular)
                .SetMultipliedLeading(2);
        }

        private void SetReferenceForThis()
        {
            // An empty name given through ReferenceForThis leaves the paragraph without a
            // destination.
            if (!string.IsNullOrEmpty(ParagraphReferenceForThis))
                paragraph.SetDestination(ParagraphReferenceForThis);
        }

        private void SetDefaultStyle()
        {
            // Chapter, Section, Sub3Section and Sub4Section are bold; only Sub6Section is italic
            // and underlined. Any value outside these eight throws.
            switch (sectionType)
            {
                case SectionType.Chapter:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.Huge, true,
                        false,
                        false);
                    break;
                case SectionType.Section:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.huge, true,
                        false,
                        false);
                    break;
                case SectionType.SubSection:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.LARGE, false,
                        false,
                        false);
                    break;
                case SectionType.Sub2Section:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.Large, false,
                        false,
                        false);
                    break;
                case SectionType.Sub3Section:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.large, true,
                        false,
                        false);
                    break;
                case SectionType.Sub4Section:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.Normalsize,
                        true, false,
                        false);
                    break;
                case SectionType.Sub5Section:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.PribeDex, FluentPDF.Enum.FontSize.Normalsize,
                        false, false, false);
                    break;
                case SectionType.Sub6Section:
                    TextStyleObject = new TextStyle(FluentPDF.Enum.Color.PribeDex, FluentPDF.Enum.FontSize.Footnotesize,
                        false, true, true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("sectionType", sectionType, null);
            }
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
