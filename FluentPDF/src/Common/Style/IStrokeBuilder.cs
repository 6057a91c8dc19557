/*
 * Fluent step taking the Color to stroke with and returning TBuilder.
 */
using System;

namespace FluentPDF.Common.Style
{
    public interface IStrokeBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Stroke(FluentPDF.Enum.Color color);
    }
}
