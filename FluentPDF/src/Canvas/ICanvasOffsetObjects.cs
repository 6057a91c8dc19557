/*
 * Shifts objects added afterwards by an x/y offset, given as numbers or a point.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas
{
    public interface ICanvasOffsetObjects<out TBuilder>
    {
        TBuilder TranslateNewObjectsBy(double x, double y);

        TBuilder TranslateNewObjectsBy(PdfPoint point);
    }
}
