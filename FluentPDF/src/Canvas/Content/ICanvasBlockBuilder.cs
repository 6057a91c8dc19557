using FluentPDF.Common;

namespace FluentPDF.Canvas.Content
{
    /// <summary>
    /// Block elements drawn on a canvas as one image.
    /// </summary>
    public interface ICanvasBlockBuilder : IContentToolTipBuilder<ICanvasBuilderFacade>,
        IRelativeToCanvas<IContentToolTipBuilder<ICanvasBuilderFacade>, IContentToolTipBuilder<ICanvasBuilderFacade>>,
        ICanvasObjectBuild<ICanvasBlockBuilder>, IZindex<ICanvasBlockBuilder>, ISetObjectReference<ICanvasBlockBuilder>
    {
    }
}
