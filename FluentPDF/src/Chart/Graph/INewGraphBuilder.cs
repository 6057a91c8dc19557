/*
 * Starts a new graph that requires a width, then a height, then returns the chart builder.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;

namespace FluentPDF.Chart.Graph
{
    public interface INewGraphBuilder : IFluentInterface
    {
        IWidthBuilder<IHeightBuilder<IUserChartBuilder>> NewGraph();
    }
}
