using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Canvas.Shape.Path.Symbol;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Style and peak leader settings of one graph.
    /// </summary>
    public interface IGraphBuilder : IBuilder<IUserChartBuilder>, IGraphStyle, ILineStyleBuilder<IGraphBuilder>,
        ILineWidthBuilder<IGraphBuilder>, IStrokeBuilder<IGraphBuilder>, IOpacityBuilder<IGraphBuilder>,
        ISizeBuilder<IGraphBuilder>, ILabelBuilder<IGraphBuilder>,IIsVisible<IGraphBuilder>
    {

        /// <summary>
        /// Shows Peaks with a Leaderline, 10% above the peak, if the graph is a pointSeries...
        /// More magic can be decided in styles in future.
        /// </summary>
        /// <param name="show">Default is true.</param>
        /// <returns></returns>
        IPeakLeaderColor<IGraphBuilder> ShowPeaksLeader(bool show);

        /// <summary>
        /// Shows maximum Peaks with a Leaderline in GraphColor, 10% above or below the peak, if the graph is a pointSeries...
        /// More magic can be decided in styles in future.
        /// </summary>
        /// <param name="show">Default is true.</param>
        /// <returns></returns>
        IPeakLeaderColor<IGraphBuilder> ShowMaxPeakLeader(bool show);

        /// <summary>
        /// Shows minimum Peaks with a Leaderline in GraphColor, 10% above or below the peak, if the graph is a pointSeries...
        /// More magic can be decided in styles in future.
        /// </summary>
        /// <param name="show">Default is true.</param>
        /// <returns></returns>
        IPeakLeaderColor<IGraphBuilder> ShowMinPeakLeader(bool show);
    }
}
