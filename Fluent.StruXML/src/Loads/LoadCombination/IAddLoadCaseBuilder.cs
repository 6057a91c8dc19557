using Fluent.StruXML.Common;

namespace Fluent.StruXML.Loads.LoadCombination
{
    /// <summary>
    /// After a gamma factor: add another load case, or Build.
    /// </summary>
    public interface IAddLoadCaseBuilder : IAddLoadCaseGamma, IBuilder<IFluentStruXML>
    {
    }
}
