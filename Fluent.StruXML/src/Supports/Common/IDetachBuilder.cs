/*
 * Support step choosing a Detach_type, then returning TBuilder.
 */
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports.Common
{
    public interface IDetachBuilder<out TBuilder>
    {
        TBuilder Detach(Detach_type detachType);
    }
}
