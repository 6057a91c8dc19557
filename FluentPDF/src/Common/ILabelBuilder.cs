/*
 * Sets a label from a string or from appended text; both lead to a text-string builder.
 */
using FluentPDF.Text.Regular;

namespace FluentPDF.Common
{
    public interface ILabelBuilder<out TBuilder> : IFluentInterface
    {
        ITextStringBuilder<TBuilder> Label(string text);
        IAppendText<ITextStringBuilder<TBuilder>> Label();
    }
}
