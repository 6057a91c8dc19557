using System.Collections.Generic;
using FluentPDF.Common;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Collects the points of a point graph.
    /// </summary>
    public interface IPointBuilder : IFluentInterface
    {
        /// <summary>
        /// Adds a whole series at once.
        /// </summary>
        IGraphPointBuilder AddPointSeries(IEnumerable<PdfPoint> points);

        /// <summary>
        /// Adds one point.
        /// </summary>
        IGraphPointBuilder AddPoint(double x, double y);

        /// <summary>
        /// Same as AddPoint(x, y), with the point given as a PdfPoint.
        /// </summary>
        IGraphPointBuilder AddPoint(PdfPoint point);

        /// <summary>
        /// Whether the points are joined by lines.
        /// </summary>
        IGraphPointBuilder ShowLines(bool showLines);

        /// <summary>
        /// Show Points means to show the symbol in the graph.
        /// </summary>
        /// <param name="showPoints"></param>
        /// <returns></returns>
        IGraphPointBuilder ShowPoints(bool showPoints);
    }
}
