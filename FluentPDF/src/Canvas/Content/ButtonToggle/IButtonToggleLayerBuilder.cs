using FluentPDF.Common.Size;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    /// <summary>
    /// A button that hides and shows layers: placed, sized, then described.
    /// </summary>
    public interface IButtonToggleLayerBuilder : IButtonBuilder,
        IRelativeToCanvas<IWidthBuilder<IHeightBuilder<IButtonBuilder>>, IWidthBuilder<IHeightBuilder<IButtonBuilder>>>,
        IWidthBuilder<IHeightBuilder<IButtonBuilder>>, IHeightBuilder<IButtonBuilder>
    {
    }
}
