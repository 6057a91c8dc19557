using Domain.Models.Dimension.LoadCase;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Converts the model's load cases.
    /// </summary>
    public interface ILoadCaseConverterService : IEnumerableConverter<ILoadCase>
    {
    }
}
