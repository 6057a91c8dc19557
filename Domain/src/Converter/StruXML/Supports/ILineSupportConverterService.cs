using Common.Interfaces;
using Domain.Models.Dimension.Support;

namespace Domain.Converter.StruXML.Supports
{
    /// <summary>
    /// Converts the model's line supports; the error message tells what could not be read.
    /// </summary>
    public interface ILineSupportConverterService : IEnumerableConverter<ILineSupport>, IErrorMessage
    {
    }
}
