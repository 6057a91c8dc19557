/*
 * Unicode text builder whose Build returns the builder it was created with, so a text entry can be
 * written inside another fluent chain and then hand control back to it.
 */
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Unicode;
using iText.Kernel.Colors;
using iText.Layout.Element;

namespace FluentPDF.Chart
{
    internal class TextStringBuilder<TBuilder> : UnicodeTextBuilder<ITextStringBuilder<TBuilder>>,
        ITextStringBuilder<TBuilder>
    {
        private readonly TBuilder builder;

        internal TextStringBuilder(TBuilder builder, IPdfBuilder pdfBuilder)
        {
            PdfBuilder = pdfBuilder;
            this.builder = builder;
            SetBuilder(this);
        }

        public TBuilder Build() => builder;
    }
}
