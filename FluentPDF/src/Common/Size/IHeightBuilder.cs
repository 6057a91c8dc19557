/*
 * Fluent step taking a double height and returning the following TFacade stage.
 */
namespace FluentPDF.Common.Size
{
    public interface IHeightBuilder<out TFacade> : IFluentInterface
    {
        TFacade Height(double height);
    }
}
