using FluentPDF.Common;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.InCircle
{
    /// <summary>
    /// Text set inside a circle on a canvas.
    /// </summary>
    public interface ICanvasCircleContentBuilder : IAppendText<ICanvasCircleContentBuilder>, IInsertionPointBuilder<ICanvasCircleContentBuilder>,
        ITextStyleBuilderFacade<ICanvasCircleContentBuilder>, IActionBuilder<ICanvasCircleContentBuilder>,
        ILayer<ICanvasCircleContentBuilder>, IZindex<ICanvasCircleContentBuilder>, IGroupName<ICanvasCircleContentBuilder>,
        IBuilder<ICanvasBuilderFacade>
    {
    }
}
