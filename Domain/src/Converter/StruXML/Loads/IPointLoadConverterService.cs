using Domain.Models.Dimension.Loads.PointLoad;

namespace Domain.Converter.StruXML.Loads
{
    /// <summary>
    /// Converts the model's point loads.
    /// </summary>
    public interface IPointLoadConverterService : IEnumerableConverter<IPointLoad>
    {
    }
}
