/*
 * Declares material conversion. Convert, inherited from IEnumerableConverter, yields every
 * IMaterial, while the three getters return concrete, steel and timber properties separately.
 */
using System.Collections.Generic;
using Domain.Converter.StruXML;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using PribeDex.Interop.StruXml.Data;

namespace Domain.Converter.StruXML
{
    public interface IMaterialConverterService : IEnumerableConverter<IMaterial>
    {
        IEnumerable<IConcrete> GetConcreteMaterials();
        IEnumerable<ISteel> GetSteelMaterials();
        IEnumerable<ITimber> GetTimberMaterials();
    }
}
