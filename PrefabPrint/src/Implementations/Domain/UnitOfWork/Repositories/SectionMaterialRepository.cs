/*
 * Queries section material rows, where rows that share a combined section material guid make up
 * one combined section.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.SectionMaterial;
using Domain.UnitOfWork.Repository;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class SectionMaterialRepository : Repository<ISectionMaterial>, ISectionMaterialRepository
    {
        public SectionMaterialRepository(IEnumerable<ISectionMaterial> context) : base(context)
        {
        }

        public IEnumerable<IEnumerable<ISectionMaterial>> GetAllSectionMaterials()
        {
            // Each group holds all rows of one combined section, in the order they appear in the
            // repository.
            return GetAll().GroupBy(x => x.CombinedSectionMaterialGuid);
        }

        public IEnumerable<ISectionMaterial> GetAllSectionMaterialsInSection(System.Guid sectionGuid)
        {
            // The section guid is compared with CombinedSectionMaterialGuid, not with the row's
            // own SectionGuid.
            return GetAll().Where(x => x.CombinedSectionMaterialGuid == sectionGuid);
        }

        public IEnumerable<System.Guid> GetAllMaterialsInSection(System.Guid sectionGuid)
        {
            return GetAll().Where(x => x.CombinedSectionMaterialGuid == sectionGuid).Select(x => x.MaterialGuid);
        }

        public IEnumerable<System.Guid> GetAllSectionPartsInSection(System.Guid sectionGuid)
        {
            // Returns one section guid per row, and duplicates stay when several rows share a
            // section.
            return GetAll().Where(x => x.CombinedSectionMaterialGuid == sectionGuid).Select(x => x.SectionGuid);
        }
    }
}
