using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// Sets the anchor on the cell from which the arrow lines start.
    /// </summary>
    public interface IArrowLocationBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// The start of the lines pointing at the "arrow". Useful when using multiple arrows and the arrow is not directly behind the text
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        TBuilder ArrowLineStartLocation(LocationRectangle location);
    }
}
