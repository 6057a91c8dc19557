/*
 * Declares one check that returns whether a file passes validation.
 */
using Domain.DataTransferObject.Enums;

namespace Domain.Validation
{
    public interface IStruXMLValidator
    {
        bool IsFileValid(string errors);
    }
}
