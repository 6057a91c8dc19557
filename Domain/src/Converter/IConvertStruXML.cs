/*
 * Declares a conversion that takes no arguments and returns one complete DimensionContext model.
 */
using Domain.Models.Dimension;

namespace Domain.Converter
{
    public interface IConvertStruXML
    {
        DimensionContext Convert();
    }
}
