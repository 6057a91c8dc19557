/*
 * Top, bottom and mid lines return the table directly; AddLineBetween first needs start and end
 * indices.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.HorizontalLine
{
    public interface IHorizontalLineBuilder : IFluentInterface
    {
        ITableBuilder AddTopLine();
        ITableBuilder AddBottomLine();
        ITableBuilder AddMidLine();
        IStartIndexBuilder<ITableBuilder> AddLineBetween();
    }
}
