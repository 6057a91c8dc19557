/*
 * Duplicate takes a count and continues adding columns; DuplicateBuild takes a count and returns
 * the table.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.Table.Cell;

namespace FluentPDF.Table.Column
{
    public interface IDuplicateBuilder : IFluentInterface
    {
        IColumnAdd Duplicate(int numberOfDuplicates);
        ITableBuilder DuplicateBuild(int numberOfDuplicates);
    }
}
