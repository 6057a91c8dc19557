/*
 * Builds a dimension line: a start point, then an end point, then optional text, layer, action,
 * text style, no-overlap group, z-index and build reference, each returning this builder. Above
 * puts the text over the line, and Build returns to the canvas facade.
 */
using FluentPDF.Canvas.OverLap;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Common;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Shape.Structure.Dimensioning
{
    public interface IDimensionBuilder : IStartPointBuilder<IEndPointBuilder<IDimensionBuilder>>,
        IEndPointBuilder<IDimensionBuilder>,
        IAppendText<IDimensionBuilder>,
        ILayer<IDimensionBuilder>,
        IActionBuilder<IDimensionBuilder>,
        ITextStyleBuilderFacade<IDimensionBuilder>,
        INoOverlapGroupObject<IDimensionBuilder>,
        IBuilder<ICanvasBuilderFacade>,
        ICanvasObjectBuild<IDimensionBuilder>,
        IZindex<IDimensionBuilder>,
        ISetObjectReference<IDimensionBuilder>
    {
        /// <summary>
        /// Text above the Dimension line instead beneath.
        /// </summary>
        /// <returns></returns>
        IDimensionBuilder Above();

    }
}
