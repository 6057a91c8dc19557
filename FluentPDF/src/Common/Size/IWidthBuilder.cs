/*
 * Fluent step taking a double width and returning the following TFacade stage.
 */
namespace FluentPDF.Common.Size
{
    public interface IWidthBuilder<out TFacade> : IFluentInterface
    {
        TFacade Width(double width);
    }
}
