/*
 * Serves as an entry point that hands out a new builder for images, information images, go-to
 * links and icon fonts, each sharing the same PDF builder. The three icon-font methods return the
 * same builder class through different interfaces, so each caller sees only the members of the
 * family it asked for.
 */
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Images;
using FluentPDF.Info;
using FluentPDF.Text.GoTo;
using FluentPDF.Text.ModernUI;
using System;

namespace FluentPDF.Text.FontAwesome
{
    internal class FontTypeBuilder : IFontTypeBuilder
    {
        private readonly IPdfBuilder pdfBuilder;

        public FontTypeBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public IImageReader ImageFromStream()
        {
            return new ImageBuilder(this.pdfBuilder);
        }

        public IInfoImageBuilder InformationImageType(Enum.InfoType type)
        {
            return new InfoImageBuilder(this.pdfBuilder, type);
        }

        public IGoToBuilder GoTo(string referenceName)
        {
            return new GoToBuilder(this.pdfBuilder, referenceName);
        }

        public IFontAwesomeRegular FontAwesomeRegular()
        {
            // Regular, solid and brand each get a new FontAwesomeBuilder, which differs only in
            // the interface it is returned as.
            return new FontAwesomeBuilder(this.pdfBuilder);
        }

        public IFontAwesomeSolid FontAwesomeSolid()
        {
            return new FontAwesomeBuilder(this.pdfBuilder);
        }

        public IFontAwesomeBrand FontAwesomeBrand()
        {
            return new FontAwesomeBuilder(this.pdfBuilder);
        }

        public IModernUI ModernUI()
        {
            return new ModernUI.ModernUI(this.pdfBuilder);
        }

        /// <summary>
        /// Explicit interface member that returns the runtime type.
        /// </summary>
        Type IFluentInterface.GetType() => this.GetType();
    }
}
