using Domain.Models.Dimension.LoadCombination.LoadCase;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the load cases of each load combination, with their factors.
    /// </summary>
    public interface ILoadCombinationLoadCaseConverterService : IEnumerableConverter<ILoadCombinationLoadCase>
    {
    }
}
