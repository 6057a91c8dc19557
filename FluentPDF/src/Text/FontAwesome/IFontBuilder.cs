using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Style;

namespace FluentPDF.Text.FontAwesome
{
    /// <summary>
    /// One icon glyph: size, colour, destination name and one action, built as a block element.
    /// </summary>
    public interface IFontBuilder : IActionBuilder<IFontBuilder>, IFontSize<IFontBuilder>, IColorBuilder<IFontBuilder>,
        IReferenceThisObject<IFontBuilder>, IMargin<IFontBuilder>, IPadding<IFontBuilder>, IBuilder<BlockElementAction>, IAddHere
    {
    }
}
