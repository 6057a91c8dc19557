/*
 * A facade exposes TextStyle, whose color, bold, italic, size and underline calls stay on the
 * style builder until Return gives back the facade.
 */
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Text.Style
{
    public interface ITextStyleBuilderFacade<out TFacade>
    {
        ITextStyleBuilder<TFacade> TextStyle { get; }
    }
    public interface ITextStyleBuilder<out TFacade> : IFontSize<ITextStyleBuilder<TFacade>>, IFluentInterface,
        IUnderLineBuilder<ITextStyleBuilder<TFacade>>
    {
        ITextStyleBuilder<TFacade> Color(Color color);
        ITextStyleBuilder<TFacade> Bold();
        ITextStyleBuilder<TFacade> Italic();
        /// <summary>
        /// Return yields TFacade, so the chain resumes on the builder that exposed TextStyle.
        /// </summary>
        TFacade Return();
    }
}
