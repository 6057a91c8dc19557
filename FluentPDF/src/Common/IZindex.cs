/*
 * Fluent step taking an integer z-index and returning TBuilder for chaining.
 */
namespace FluentPDF.Common
{
    public interface IZindex<out TBuilder> : IFluentInterface
    {
        TBuilder SetZIndex(int zIndex);
    }
}
