/*
 * Fluent step taking a path string and returning TBuilder for chaining.
 */
using FluentPDF.Common;

namespace FluentPDF.File
{
    public interface IFilePath<out TBuilder> : IFluentInterface
    {
        TBuilder Path(string path);
    }
}
