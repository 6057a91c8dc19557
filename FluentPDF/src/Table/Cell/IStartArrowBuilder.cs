/*
 * AddArrow starts an arrow, whose ArrowTo step then returns TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.Cell
{
    public interface IStartArrowBuilder<out TBuilder> : IFluentInterface
    {
        IArrowToBuilder<TBuilder> AddArrow();
    }
}
