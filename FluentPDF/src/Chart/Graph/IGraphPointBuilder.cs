using FluentPDF.Chart.Layout;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// A point graph: its points, then its style.
    /// </summary>
    public interface IGraphPointBuilder : IPointBuilder, IGraphBuilder, IPeakLeaderColor<IGraphPointBuilder>
    {
    }
}
