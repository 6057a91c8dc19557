/*
 * Gives a JavaScript layer its reference name and moves to its option builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Layer.JavaScript
{
    public interface IReferenceName : IFluentInterface
    {
        IJavaScriptLayerBuilder ReferenceName(string referenceName);
    }
}
