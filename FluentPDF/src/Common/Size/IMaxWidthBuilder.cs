/*
 * Fluent step taking a double maximum width and returning the following TFacade stage.
 */
namespace FluentPDF.Common.Size
{
    public interface IMaxWidthBuilder<out TFacade> : IFluentInterface
    {
        TFacade MaxWidth(double width);
    }
}
