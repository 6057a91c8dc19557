/*
 * Most steps return this same builder, so colour, layer, alignment, no-overlap group and z-order
 * can be set in any order. Build returns to the canvas facade.
 */
using FluentPDF.Canvas.OverLap;
using FluentPDF.Common;
using FluentPDF.Text.Regular;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    /// <summary>
    /// The text of a leader: its style, layer and placement group.
    /// </summary>
    public interface IMultiLeaderBuilder : IAppendText<IMultiLeaderBuilder>, IActionBuilder<IMultiLeaderBuilder>,
        IColorBuilder<IMultiLeaderBuilder>, ILayer<IMultiLeaderBuilder>, ITextAlignmentBuilder<IMultiLeaderBuilder>,
        INoOverlapGroupObject<IMultiLeaderBuilder>, IBuilder<ICanvasBuilderFacade>, ICanvasObjectBuild<IMultiLeaderBuilder>,
        IZindex<IMultiLeaderBuilder>, ISetObjectReference<IMultiLeaderBuilder>
    {
        /// <summary>
        /// Sets the size of the leader text and stays on this builder.
        /// </summary>
        IMultiLeaderBuilder FontSize(double fontSize);
    }
}
