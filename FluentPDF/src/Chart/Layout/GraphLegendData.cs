/*
 * Holds one graph's line style, width, color, opacity and label, so the legend can draw a matching
 * line sample and text for it.
 */
using FluentPDF.Enum;

namespace FluentPDF.Chart.Layout
{
    internal class GraphLegendData
    {
        internal LineStyle LineStyle { get; set; }

        internal double LineWidth { get; set; }

        internal Color Color { get; set; }

        internal double Opacity { get; set; }

        internal TextStringBuilder<Graph.IGraphPointBuilder> Label { get; set; }
    }
}
