using Domain.Models.Dimension.LoadCombination;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the model's load combinations.
    /// </summary>
    public interface ILoadCombinationConverterService : IEnumerableConverter<ILoadCombination>
    {
    }
}
