/*
 * Fluent steps for a best-fit page: set a maximum paper size and an orientation, then AddPage
 * returns the PDF builder.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Breaking.NewPage.BestFit
{
    public interface IMaximumPageSize<out TBuilder>
    {
        TBuilder SetMaximumPaperSize(PaperSize maximumPaperSize);
    }

    public interface IBestFitPage : IMaximumPageSize<IBestFitPage>, IOrientationBuilder<IBestFitPage>
    {
        IPdfBuilder AddPage();
    }
}
