/*
 * Sets the page cursor position, then returns to IPdfBuilder.
 */
using FluentPDF.Common;


namespace FluentPDF.File.Set
{
    public interface IPdfSetBuilder : IFluentInterface
    {
        IPdfBuilder CursorPositionPage(double x, double y);

    }
}
