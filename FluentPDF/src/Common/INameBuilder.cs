/*
 * Sets a name and returns the next builder.
 */
namespace FluentPDF.Common
{
    public interface INameBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Name(string name);
    }
}
