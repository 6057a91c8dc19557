/*
 * Step that sets a normal vector as a Point_type_3d and returns TBuilder.
 */
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.Common
{
    public interface INormalBuilder<out TBuilder>
    {
        TBuilder Normal(Point_type_3d normal);
    }
}
