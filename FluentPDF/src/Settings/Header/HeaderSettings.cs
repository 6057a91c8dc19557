/*
 * Holds header options set through a fluent chain and hands them to a HeaderBuilder. Build creates
 * that builder from this object, stores it on the iTextBuilder and registers it as the handler for
 * the document's StartPdfPage event. AddNumberOfPages forwards to whichever HeaderBuilder is
 * current and does nothing when none is set.
 */
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Settings.Header
{
    internal class HeaderSettings: IHeaderSettings
    {
        internal bool IsCompanyLogoInHeader;
        internal bool IsUserInformationVisible;
        internal bool IsThisPageHeaderSkipped;
        internal List<int> PagesToSkip = new List<int>();

        private readonly iTextBuilder pdfBuilder;

        public HeaderSettings(iTextBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public IHeaderSettings UserInformationVisible(bool isUserInformationVisible)
        {
            IsUserInformationVisible = isUserInformationVisible;
            return this;
        }

        public IHeaderSettings CompanyLogoIsVisible(bool isCompanyLogoInHeader)
        {
            IsCompanyLogoInHeader = isCompanyLogoInHeader;
            return this;
        }

        /// <summary>
        /// Records the page being written: with fewer than two pages it adds page 1, otherwise the
        /// number of the last page. Repeated calls on the same page add duplicates.
        /// </summary>
        public IHeaderSettings SkipHeaderThisPage()
        {
            IsThisPageHeaderSkipped = true;
            if (pdfBuilder.Document.GetPdfDocument().GetNumberOfPages()<2)
            {
                PagesToSkip.Add(1);
                return this;
            }
            PagesToSkip.Add(
                pdfBuilder.Document.GetPdfDocument().GetPageNumber(
                    pdfBuilder.Document.GetPdfDocument().GetLastPage()));
            return this;
        }
        public IPdfBuilder Build()
        {
            pdfBuilder.HeaderBuilder = new HeaderBuilder(pdfBuilder, this);
            pdfBuilder.Document.GetPdfDocument().AddEventHandler(
                "StartPdfPage", pdfBuilder.HeaderBuilder);
            return pdfBuilder;
        }
        internal void AddNumberOfPages()
        {
            pdfBuilder.HeaderBuilder?.AddNumberOfPages();
        }
    }
}
