using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using FluentPDF.Common.Placement;

namespace FluentPDF.Canvas
{
    /// <summary>
    /// A canvas as first returned: placed on the page, then drawn on through the facade.
    /// </summary>
    public interface ICanvasBuilder : ICanvasBuilderFacade, IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade>, IClear,
        IScaleCanvasBuilder
    {
    }
}
