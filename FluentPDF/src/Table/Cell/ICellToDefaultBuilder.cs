using FluentPDF.Common.Size;
using FluentPDF.Text.Regular;

namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// A table cell holding text.
    /// </summary>
    public interface ICellToDefaultBuilder : ICellToBuilder<ICellToDefaultBuilder>, IAppendText<ICellToDefaultBuilder>,
        IMaxWidthBuilder<ICellToDefaultBuilder>
    {
    }
}
