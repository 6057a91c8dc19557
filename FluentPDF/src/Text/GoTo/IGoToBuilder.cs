using FluentPDF.Common;
using FluentPDF.Text.Style;

namespace FluentPDF.Text.GoTo
{
    /// <summary>
    /// An arrow icon that jumps to the named destination when clicked.
    /// </summary>
    public interface IGoToBuilder : IFontSize<IGoToBuilder>, IBuilder<BlockElementAction>, IAddHere
    {
    }
}
