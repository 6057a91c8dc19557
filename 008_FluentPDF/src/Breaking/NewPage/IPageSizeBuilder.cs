using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.File;

namespace FluentPDF.Breaking.NewPage
{
    /// <summary>
    /// The size of a new page: width, then height.
    /// </summary>
    public interface IPageSizeBuilder : IFluentInterface
    {
        IWidthBuilder<IHeightBuilder<IPdfBuilder>> OtherPageSize();
    }
}
