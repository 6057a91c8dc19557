/*
 * Legend settings: visibility, boundary placement and font style, with Build returning to the
 * chart.
 */
using FluentPDF.Common;
using FluentPDF.Common.Placement;

namespace FluentPDF.Chart.Layout
{
    public interface ILegendBuilder : IIsVisible<ILegendBuilder>, IBuilder<IUserChartBuilder>
    {
        IBoundaryPlacement<ILegendBuilder> Location();

        IFontStyleBuilder<ILegendBuilder> FontStyle();
    }
}
