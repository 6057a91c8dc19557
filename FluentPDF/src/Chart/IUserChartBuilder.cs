/*
 * User-facing chart steps: axes, placement, three graph kinds, title, legend, background and peak
 * graphs, ending in Build, which returns the PDF builder. Sub-builders such as the axis, title and
 * legend builders return here through their own Build.
 */
using FluentPDF.Action;
using FluentPDF.Chart.Axis;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Chart
{
    public interface IUserChartBuilder : IFluentInterface
    {
        IAxisSelectorBuilder Axis();

        IRelativeToPage<IRelativeTo<IUserChartBuilder>, IUserChartBuilder> SetGraphPosition();

        IPointBuilder AddPointGraph();

        IFunctionBuilder AddFunctionGraph();

        IMaxMinBuilder AddMaxMinGraph();

        ITitleBuilder Title(string text);
        ILegendBuilder Legend();

        IUserChartBuilder BackgroundColor(Color color);

        IColorBuilder<IUserChartBuilder> ShowPeakGraphs(bool show);
        IColorBuilder<IUserChartBuilder> ShowMaxPeakGraph(bool show);
        IColorBuilder<IUserChartBuilder> ShowMinPeakGraph(bool show);

        /// <summary>
        /// Returns the fuller IChartBuilder, which also exposes placement, size, color and
        /// GetGraphs.
        /// </summary>
        IChartBuilder MergeGraphAreaTolerance(double tolerance);
        IPdfBuilder Build();
    }
}
