using FluentPDF.Text.Regular;

namespace FluentPDF.Common
{
    /// <summary>
    /// Text written inline in a fluent chain; Build returns to the owning builder.
    /// </summary>
    public interface ITextStringBuilder<out TBuilder> : IAppendText<ITextStringBuilder<TBuilder>>, IBuilder<TBuilder>
    {
    }
}
