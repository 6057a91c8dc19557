using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    /// <summary>
    /// Every step of a leader, from the arrow head to the text.
    /// </summary>
    public interface IMultiLeaderBuilderFacade : IArrowHeadLocation, IArrowMultiLeaderBuilder,
        IArrowHeadSizeBuilder<ITextLandingPosition>, IMultiLeaderBuilder
    {
    }
}
