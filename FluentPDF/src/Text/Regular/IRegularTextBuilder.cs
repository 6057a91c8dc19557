/*
 * Gathers action, reference, styling and append interfaces into one builder that produces a
 * BlockElementAction and also reports its text size.
 */
using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Style;

namespace FluentPDF.Text.Regular
{
    public interface IRegularTextBuilder:
        IActionBuilder<IRegularTextBuilder>,
        IReferenceThisObject<IRegularTextBuilder>, IGetText,
        ITextStyleBuilderFacade<IRegularTextBuilder>, IAppendText<IRegularTextBuilder>,
        IBuilder<BlockElementAction>, IAddHere
    {
        PdfPoint GetTextSize();
    }
}
