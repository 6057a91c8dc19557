using FluentPDF.Common;

namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// An arrow from a cell to a point: its start on the cell, its end and colour.
    /// </summary>
    public interface IArrowBuilder<out TBuilder> : IArrowToBuilder<IArrowBuilder<TBuilder>>, IArrowLocationBuilder<IArrowBuilder<TBuilder>>,
        IColorBuilder<IArrowBuilder<TBuilder>>, IBuilder<TBuilder>
    {
    }
}
