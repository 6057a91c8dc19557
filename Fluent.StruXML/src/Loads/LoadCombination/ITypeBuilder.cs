/*
 * Step that sets a load combination type from Loadcombtype, returning TBuilder.
 */
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public interface ITypeBuilder<out TBuilder>
    {
        TBuilder Type(Loadcombtype type);
    }
}
