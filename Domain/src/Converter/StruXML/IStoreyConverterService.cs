using Domain.Models.Dimension.Storey;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the model's storeys.
    /// </summary>
    public interface IStoreyConverterService : IEnumerableConverter<IStorey>
    {
    }
}
