using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Chart.Axis
{
    /// <summary>
    /// Axis settings: range, color, label, number interval, grid and mirroring.
    /// </summary>
    public interface IAxisBuilder : IBuilder<IUserChartBuilder>, IMinimumValueBuilder<IAxisBuilder>,
        IMaximumValueBuilder<IAxisBuilder>, IColorBuilder<IAxisBuilder>, ILabelBuilder<IAxisBuilder>, IMirrorAxisBuilder
    {
        /// <summary>
        /// Defines the Space between 2 values where it splits.
        /// </summary>
        /// <param name="numberInterval"></param>
        /// <returns></returns>
        IAxisBuilder NumberInterval(double numberInterval);

        /// <summary>
        /// Shows a colored grid.
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        IAxisBuilder ShowGrid(bool show);

        /// <summary>
        /// Defines the the color of the grid.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        IAxisBuilder GridColor(Color color);
        
    }
}
