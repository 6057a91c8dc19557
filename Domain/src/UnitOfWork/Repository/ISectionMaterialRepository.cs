/*
 * Section material store keyed by section Guid. GetAllSectionMaterials returns nested sequences,
 * so callers must flatten it to get one list.
 */
using Domain.Models.Dimension.SectionMaterial;
using System;
using System.Collections.Generic;

namespace Domain.UnitOfWork.Repository {
    public interface ISectionMaterialRepository : IRepository<ISectionMaterial> {
        IEnumerable<IEnumerable<ISectionMaterial>> GetAllSectionMaterials();
        IEnumerable<ISectionMaterial> GetAllSectionMaterialsInSection(Guid sectionGuid);
        IEnumerable<Guid> GetAllMaterialsInSection(Guid sectionGuid);
        IEnumerable<Guid> GetAllSectionPartsInSection(Guid sectionGuid);
    }
}
