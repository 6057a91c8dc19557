/*
 * Declares a conversion that takes no arguments and returns the IOtherProjectInformation model.
 */
using Domain.Converter.StruXML;
using Domain.Models.Dimension.ProjectInformation;

namespace Domain.Converter.StruXML
{
    public interface IProjectInformationConverterService
    {
        IOtherProjectInformation Convert();
    }
}
