/*
 * Material entry: concrete is the only kind offered, and it starts with mass.
 */
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete.Builders;

namespace Fluent.StruXML.Materials
{
    public interface IMaterialBuilder
    {
        IMassBuilder<IConcreteCharacteristicCompression> Concrete();
    }
}
