using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Breaking.NewPage.BestFit;

namespace FluentPDF.Breaking.NewPage
{
    /// <summary>
    /// Ways to start the next page: the same size, a standard paper size, a custom size, or a
    /// best-fit size.
    /// </summary>
    public interface INewPageBuilder : IFluentInterface
    {
        /// <summary>
        /// Same portrait size as created with AddPdf() method
        /// </summary>
        /// <returns></returns>
        IPdfBuilder NewPage();

        /// <summary>
        /// Create a new page with the given paperSize and with portrait orientation
        /// </summary>
        /// <param name="paperSize"></param>
        /// <returns></returns>
        IOrientationBestFitBuilder<IPdfBuilder> NewPage(PaperSize paperSize);

        /// <summary>
        /// Set new page with a self provided size
        /// </summary>
        /// <returns></returns>
        IWidthBuilder<IHeightBuilder<IPdfBuilder>> OtherPageSize();

        /// <summary>
        /// Create a page with the desired size. The page will have the option to create new pages 
        /// that can fit in paperSizes that are smaller than the initial paper Size.
        /// </summary>
        /// <returns></returns>
        IWidthBuilder<IHeightBuilder<IBestFitPage>> NewBestFitPage();
    }
}
