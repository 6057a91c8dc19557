using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials
{
    /// <summary>
    /// Every step of the material chain: name, guid, then the material kind.
    /// </summary>
    public interface IMaterial : INameBuilder<IGuidBuilder<IMaterialBuilder>>, IGuidBuilder<IMaterialBuilder>, IMaterialBuilder
    {
    }
}
