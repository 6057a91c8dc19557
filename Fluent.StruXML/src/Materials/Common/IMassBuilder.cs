/*
 * Material step that takes the mass as a double, then returns TBuilder.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Common
{
    public interface IMassBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetMass(double mass);
    }
}
