/*
 * Options for a JavaScript layer, hide in view and skip printing, then Build returns the canvas
 * facade.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Layer.JavaScript
{
    public interface IJavaScriptLayerBuilder : IFluentInterface
    {
        IJavaScriptLayerBuilder HideInView();
        IJavaScriptLayerBuilder DoNotPrintLayer();
        ICanvasBuilderFacade Build();
    }
}
