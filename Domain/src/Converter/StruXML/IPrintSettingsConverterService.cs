/*
 * Declares a conversion that takes no arguments and returns the IPrintSettings model.
 */
using Domain.Converter.StruXML;
using Domain.Models.Dimension.Print;

namespace Domain.Converter.StruXML
{
    public interface IPrintSettingsConverterService
    {
        IPrintSettings Convert();
    }
}
