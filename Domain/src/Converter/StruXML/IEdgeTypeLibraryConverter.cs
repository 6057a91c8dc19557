using Common.Interfaces;
using Domain.Models.Dimension.EdgeConnection;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the edge connection library; the error message tells what could not be read.
    /// </summary>
    public interface IEdgeTypeLibraryConverter : IEnumerableConverter<IEdgeConnection>, IErrorMessage
    {
    }
}
