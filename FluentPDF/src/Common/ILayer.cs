/*
 * Puts the object on a named layer and returns TBuilder.
 */
namespace FluentPDF.Common
{
    public interface ILayer<out TBuilder> : IFluentInterface
    {
        TBuilder AddToLayer(string layer);
    }
}
