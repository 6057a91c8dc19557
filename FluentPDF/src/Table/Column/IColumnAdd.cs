/*
 * AddColumn requires a width first, then yields IColumnBuilder; IBuilder returns the table.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;

namespace FluentPDF.Table.Column
{
    public interface IColumnAdd : IBuilder<ITableBuilder>, IFluentInterface
    {
        IWidthBuilder<IColumnBuilder> AddColumn();
    }

}
