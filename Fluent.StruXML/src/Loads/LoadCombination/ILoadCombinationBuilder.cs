using Fluent.StruXML.Common;

namespace Fluent.StruXML.Loads.LoadCombination
{
    /// <summary>
    /// Every step of the load combination chain: guid, name, type, then the first load case.
    /// </summary>
    public interface ILoadCombinationBuilder :
        IGuidBuilder<INameBuilder<ITypeBuilder<IAddLoadCaseGamma>>>,
        INameBuilder<ITypeBuilder<IAddLoadCaseGamma>>,
        ITypeBuilder<IAddLoadCaseGamma>,
        IAddLoadCaseGamma
    {
    }
}
