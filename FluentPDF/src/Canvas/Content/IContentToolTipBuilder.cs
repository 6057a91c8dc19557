using FluentPDF.Common;

namespace FluentPDF.Canvas.Content
{
    /// <summary>
    /// Block content placed on a canvas, with layer, alignment and one action.
    /// </summary>
    public interface IContentToolTipBuilder<out TBuilder> : IContentBuilder<TBuilder>, IActionBuilder<IContentBuilder<TBuilder>>,
        ILayer<IContentToolTipBuilder<TBuilder>>, IVerticalAlignmentBuilder<IContentToolTipBuilder<TBuilder>>,
        IHorizontalAlignmentBuilder<IContentToolTipBuilder<TBuilder>>
    {
    }
}
