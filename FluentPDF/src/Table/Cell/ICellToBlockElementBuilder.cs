namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// A table cell holding a block element.
    /// </summary>
    public interface ICellToBlockElementBuilder : ICellToBuilder<ICellToBlockElementBuilder>
    {
    }
}
