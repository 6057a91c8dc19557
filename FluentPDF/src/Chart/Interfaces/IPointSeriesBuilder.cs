using FluentPDF.Chart.Graph;
using FluentPDF.Common;

namespace FluentPDF.Chart.Interfaces
{
    /// <summary>
    /// A group of point series; Build returns to its max/min graph.
    /// </summary>
    public interface IPointSeriesBuilder : IMaxMinGroupBuilder<IPointSeriesBuilder>, IBuilder<IMaxMinGraphBuilder>
    {
    }
}
