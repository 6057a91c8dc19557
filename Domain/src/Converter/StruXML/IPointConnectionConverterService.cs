using Domain.Models.Dimension.PointConnections;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the model's point connections.
    /// </summary>
    public interface IPointConnectionConverterService : IEnumerableConverter<IPointConnection>
    {
    }
}
