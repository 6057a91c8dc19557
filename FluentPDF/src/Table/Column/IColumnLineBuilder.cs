/*
 * Adds a column line on the left or right, returning TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.Column
{
    public interface IColumnLineBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder ColumnLineLeft();
        TBuilder ColumnLineRight();
    }
}
