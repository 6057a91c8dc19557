/*
 * Page size stage: DefaultPageSize takes a PaperSize; OtherPageSize goes Width then Height to
 * IPdfBuilder.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;

namespace FluentPDF.File
{
    public interface IDefaultPaperSize<out TBuilder> : IHeightBuilder<IPdfBuilder>, IFluentInterface
    {
        TBuilder DefaultPageSize(PaperSize paperSize);
        IWidthBuilder<IHeightBuilder<IPdfBuilder>> OtherPageSize();
    }
}
