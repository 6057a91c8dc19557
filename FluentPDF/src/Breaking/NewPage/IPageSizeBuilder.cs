using FluentPDF.Common;

namespace FluentPDF.Breaking.NewPage
{
    /// <summary>
    /// The size of a new page; OtherPageSize is declared by INewPageBuilder.
    /// </summary>
    public interface IPageSizeBuilder : IFluentInterface
    {
    }
}
