namespace Fluent.StruXML.Loads.LoadCombination
{
    /// <summary>
    /// Every step after the first load case of a combination: gamma, further load cases, Build.
    /// </summary>
    public interface IAddLoadCase : IGammaBuilder<IAddLoadCaseBuilder>, IAddLoadCaseBuilder
    {
    }
}
