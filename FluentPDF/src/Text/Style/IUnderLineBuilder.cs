/*
 * A single UnderLine call that returns TBuilder, so it chains inside style builders.
 */
using FluentPDF.Common;

namespace FluentPDF.Text.Style
{
    public interface IUnderLineBuilder<out TBuilder>: IFluentInterface
    {
        TBuilder UnderLine();
    }
}
