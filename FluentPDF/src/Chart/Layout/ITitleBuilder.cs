using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Text.Regular;

namespace FluentPDF.Chart.Layout
{
    /// <summary>
    /// Chart title text, placement, font and visibility.
    /// </summary>
    public interface ITitleBuilder : IAppendText<ITitleBuilder>, IBuilder<IUserChartBuilder>, IIsVisible<ITitleBuilder>
    {
        /// <summary>
        /// Defines the position of the title center as
        /// percentage above the chart area.
        /// </summary>
        /// <returns></returns>
        IBoundaryPlacement<ITitleBuilder> Location();

        /// <summary>
        /// Defines the color and fontSize from the title text.
        /// </summary>
        /// <returns></returns>
        IFontStyleBuilder<ITitleBuilder> FontStyle();
    }
}
