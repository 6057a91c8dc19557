/*
 * Fluent step taking one Color value to fill with and returning TBuilder.
 */
using System;

namespace FluentPDF.Common.Style
{
    public interface IFillBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Fill(Enum.Color color);
    }
}
