/*
 * A max-min graph collects groups; each group starts from a list of points and continues to a
 * point-series builder.
 */
using System.Collections.Generic;
using FluentPDF.Common;

namespace FluentPDF.Chart.Interfaces
{
    public interface IMaxMinBuilder : IBuilder<IUserChartBuilder>
    {
        IMaxMinGroupBuilder<IPointSeriesBuilder> AddGraphGroup();
    }

    public interface IMaxMinGroupBuilder<out TBuilder>
    {
        TBuilder AddPointSeries(List<PdfPoint> points);
    }
}
