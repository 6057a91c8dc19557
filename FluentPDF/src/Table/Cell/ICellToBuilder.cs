/*
 * Cell options such as column lines, alignment, margin, padding, actions and spans each return
 * TBuilder; IBuilder returns the table, and AddArrow then ArrowTo(x, y) leads to
 * IArrowBuilder<TBuilder>.
 */
using FluentPDF.Common;
using FluentPDF.Table.Column;

namespace FluentPDF.Table.Cell
{
    public interface ICellToBuilder<out TBuilder> : IColumnLineBuilder<TBuilder>, IFluentInterface,
                                                    ITextAlignmentBuilder<TBuilder>, IVerticalAlignmentBuilder<TBuilder>,
                                                    IMargin<TBuilder>, IPadding<TBuilder>, IActionBuilder<TBuilder>,
                                                    IBuilder<ITableBuilder>, IStartArrowBuilder<IArrowBuilder<TBuilder>>
    {
        TBuilder ColumnSpan(int columnSpan);
        TBuilder RowSpan(int rowSpan);
    }
}
