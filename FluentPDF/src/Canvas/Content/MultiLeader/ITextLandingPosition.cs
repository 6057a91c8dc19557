/*
 * Sets the text landing point and returns the general multi-leader builder.
 */
namespace FluentPDF.Canvas.Content.MultiLeader
{
    public interface ITextLandingPosition
    {
        IMultiLeaderBuilder TextLandingPosition(double x, double y);
    }
}
