/*
 * Applies a scaling factor to the implementer; nothing is returned.
 */
namespace FluentPDF.Common
{
    public interface IScale
    {
        void Scale(double scalingFactor);
    }
}
