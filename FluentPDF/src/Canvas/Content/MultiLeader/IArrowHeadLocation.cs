/*
 * First multi-leader step: the arrow-head point leads to the arrow builder.
 */
namespace FluentPDF.Canvas.Content.MultiLeader
{
    public  interface IArrowHeadLocation
    {
        IArrowMultiLeaderBuilder ArrowHeadLocation(double x, double y);
    }
}
