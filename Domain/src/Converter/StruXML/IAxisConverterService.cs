using Domain.Models.Dimension.Axis;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the model's axes to grid lines.
    /// </summary>
    public interface IAxisConverterService : IEnumerableConverter<IGridLine>
    {
    }
}
