using FluentPDF.Common;

namespace FluentPDF.Table.Column
{
    /// <summary>
    /// A column just added: alignment, lines, duplicates, then the next column or the table.
    /// </summary>
    public interface IColumnBuilder : IColumnAdd, IDuplicateBuilder, ITextAlignmentBuilder<IColumnBuilder>, IColumnLineBuilder<IColumnBuilder>
    {
    }
}
