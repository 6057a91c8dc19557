using Common.Interfaces;
using Domain.Models.Dimension.PointConnections;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the point connection library; the error message tells what could not be read.
    /// </summary>
    public interface IPointConnectionTypeLibraryConverter : IEnumerableConverter<IPointConnectionType>, IErrorMessage
    {
    }
}
