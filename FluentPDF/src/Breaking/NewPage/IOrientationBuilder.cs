/*
 * Fluent step that picks landscape or portrait and returns the next builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Breaking.NewPage
{
    public interface IOrientationBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder IsLandScape();

        TBuilder IsPortrait();
    }
}
