using FluentPDF.Chart.Interfaces;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// A graph of the maximum and minimum of groups of point series.
    /// </summary>
    public interface IMaxMinGraphBuilder : IMaxMinBuilder, IGraphPointBuilder
    {
    }
}
