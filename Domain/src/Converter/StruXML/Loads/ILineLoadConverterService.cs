using Domain.Models.Dimension.Loads.LineLoad;

namespace Domain.Converter.StruXML.Loads
{
    /// <summary>
    /// Converts the model's line loads.
    /// </summary>
    public interface ILineLoadConverterService : IEnumerableConverter<ILineLoad3D>
    {
    }
}
