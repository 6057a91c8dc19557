/*
 * A single operation that clears the implementer's content.
 */
namespace FluentPDF.Common
{
    public interface IClear : IFluentInterface
    {
        void Clear();
    }
}
