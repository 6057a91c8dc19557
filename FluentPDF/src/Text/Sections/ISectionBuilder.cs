/*
 * Joins layer, text, action, reference, styling and append interfaces into a section builder that
 * produces a BlockElementAction and returns ISectionBuilder for chaining.
 */
using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Text.Sections
{
    public interface ISectionBuilder:
        ILayer<ISectionBuilder>,
        ITextBuilder<ISectionBuilder>,
        IActionBuilder<ISectionBuilder>,
        IReferenceThisObject<ISectionBuilder>, ITextStyleBuilderFacade<ISectionBuilder>, IAppendText<ISectionBuilder>,
        IBuilder<BlockElementAction>, IAddHere
    {
        /// <summary>
        /// hide defaults to true, so a call with no argument applies it; the bool lets callers pass
        /// false.
        /// </summary>
        ISectionBuilder RemoveSectionNumberAndBookmark(bool hide = true);
        ISectionBuilder RemoveSectionNumber(bool hide = true);
    }
}
