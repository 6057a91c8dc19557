using Domain.Models.Dimension.Support;

namespace Domain.Converter.StruXML.Supports
{
    /// <summary>
    /// Converts the model's point supports.
    /// </summary>
    public interface IPointSupportConverterService : IEnumerableConverter<IPointSupport>
    {
    }
}
