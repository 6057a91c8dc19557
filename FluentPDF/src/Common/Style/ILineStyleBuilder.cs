/*
 * Sets a LineStyle, or a PointStyle that defaults to filled, each returning TBuilder.
 */
using System;

namespace FluentPDF.Common.Style
{
    public interface ILineStyleBuilder<out TBuilder> : IFluentInterface
    {

        TBuilder LineStyle(Enum.LineStyle lineStyle);
        TBuilder PointStyle(Enum.PointStyle pointStyle, bool filled = true);
    }
}
