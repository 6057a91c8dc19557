/*
 * Full chart builder: it adds page-relative or relative placement, width then height, and color to
 * the user chart steps, plus access to the existing graphs.
 */
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;

namespace FluentPDF.Chart
{
    public interface IChartBuilder : IUserChartBuilder ,IRelativeToPage<IRelativeTo<IUserChartBuilder>,IUserChartBuilder>,
        IRelativeTo<IUserChartBuilder>, IWidthBuilder<IHeightBuilder<IUserChartBuilder>>, IHeightBuilder<IUserChartBuilder>,
        IColorBuilder<IUserChartBuilder>
    {
        
        /// <summary>
        /// Gets the existing GraphBoxes.
        /// </summary>
        /// <returns></returns>
        Graphs GetGraphs();
    }
}
