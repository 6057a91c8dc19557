/*
 * Adds an orientation choice based on the content's width and height.
 */
using FluentPDF.Common;

namespace FluentPDF.Breaking.NewPage
{
    public interface IOrientationBestFitBuilder<out TBuilder> : IOrientationBuilder<TBuilder>
    {
        TBuilder BestFitOrientation(double contentWidth, double contentHeight);
    }
}
