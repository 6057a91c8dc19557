/*
 * Internal corner queries for forces that take a maximum value.
 */
namespace FluentPDF.Common
{
    internal interface IForceBoundingBox : IFluentInterface
    {
        PdfPoint LeftLowerCorner(double maxValue);

        PdfPoint RightTopCorner(double maxValue);
    }
}
