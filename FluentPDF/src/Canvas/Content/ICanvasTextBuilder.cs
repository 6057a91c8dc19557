/*
 * Builds a line of text on a canvas. Most steps return this same builder, so colour, layer,
 * alignment, rotation, underline, z-order and reference can be set in any order. Build returns to
 * the canvas facade.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Reference;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content
{
    /// <summary>
    /// A line of text drawn on a canvas.
    /// </summary>
    public interface ICanvasTextBuilder : IAppendText<ICanvasTextBuilder>, IActionBuilder<ICanvasTextBuilder>,
        IReferenceThisObject<ICanvasTextBuilder>, IRelativeToCanvas<IAppendText<ICanvasTextBuilder>, IAppendText<ICanvasTextBuilder>>,
        IColorBuilder<ICanvasTextBuilder>, ILayer<ICanvasTextBuilder>, ITextAlignmentBuilder<ICanvasTextBuilder>,
        IVerticalAlignmentBuilder<ICanvasTextBuilder>, IRotationBuilder<ICanvasTextBuilder>, IUnderLineBuilder<ICanvasTextBuilder>,
        IBuilder<ICanvasBuilderFacade>, ICanvasObjectBuild<ICanvasTextBuilder>, IZindex<ICanvasTextBuilder>,
        ISetObjectReference<ICanvasTextBuilder>
    {
        /// <summary>
        /// Sets the text size and stays on this builder for further settings.
        /// </summary>
        ICanvasTextBuilder FontSize(double fontSize);
    }
}
