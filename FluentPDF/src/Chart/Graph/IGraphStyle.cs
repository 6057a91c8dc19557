using FluentPDF.Common;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Marks the style part of a graph builder.
    /// </summary>
    public interface IGraphStyle : IFluentInterface
    {
    }
}
