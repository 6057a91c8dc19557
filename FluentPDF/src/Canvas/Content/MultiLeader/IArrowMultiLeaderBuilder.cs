/*
 * Arrow step: set the text landing directly, or add a sized head first.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    public interface IArrowMultiLeaderBuilder : ITextLandingPosition
    {
        IArrowHeadSizeBuilder<ITextLandingPosition> AddArrowHead();
    }
}
