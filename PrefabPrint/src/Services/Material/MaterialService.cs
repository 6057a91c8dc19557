/*
 * Looks up material records and their densities through the repositories on the unit of work. A
 * bar's materials come from the section-material link of its start section, and each id is
 * resolved through the material repository. Concrete, steel and timber property records are
 * fetched by material property guid, and the overloads that take an IMaterial forward its
 * MaterialPropertyGuid. Density by guid probes the three repositories in turn, while density by
 * material picks the repository from MaterialType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Material;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Material
{
    public class MaterialService : IMaterialService
    {
        private readonly IUnitOfWork unitOfWork;

        public MaterialService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Select is deferred, so each MaterialRepository.Get call runs only when the result is
        /// enumerated, and runs again on every re-enumeration.
        /// </summary>
        public IEnumerable<IMaterial> GetMaterials(IBarMark bar)
        {
            return this.unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.StartSection).Select(x => this.unitOfWork.MaterialRepository.Get(x));
        }

        public IConcrete GetConcrete(Guid materialPropertyGuid)
        {
            return this.unitOfWork.ConcreteMaterialRepository.Get(materialPropertyGuid);
        }

        public IConcrete GetConcrete(IMaterial material)
        {
            return GetConcrete(material.MaterialPropertyGuid);
        }

        public ISteel GetSteel(Guid materialPropertyGuid)
        {
            return this.unitOfWork.SteelMaterialRepositoryRepository.Get(materialPropertyGuid);
        }

        public ISteel GetSteel(IMaterial material)
        {
            return GetSteel(material.MaterialPropertyGuid);
        }

        public ITimber GetTimber(Guid materialPropertyGuid)
        {
            return this.unitOfWork.TimberMaterialRepository.Get(materialPropertyGuid);
        }

        public ITimber GetTimber(IMaterial material)
        {
            return GetTimber(material.MaterialPropertyGuid);
        }

        /// <summary>
        /// Concrete is tried first, then steel, then timber, so a guid present in more than one
        /// repository takes the first match's density. A guid found nowhere yields 0, so callers
        /// cannot tell an unknown guid from a stored zero density.
        /// </summary>
        public double GetDensity(Guid materialPropertyGuid)
        {
            var concrete = GetConcrete(materialPropertyGuid);
            if (concrete != null)
            {
                return concrete.Density;
            }
            var steel = GetSteel(materialPropertyGuid);
            if (steel != null)
            {
                return steel.Density;
            }
            var timber = GetTimber(materialPropertyGuid);
            if (timber != null)
            {
                return timber.Density;
            }

            return 0;
        }

        /// <summary>
        /// A null material returns 0. Otherwise the record type is chosen from MaterialType instead
        /// of probing, so the four steel variants all read from the steel repository.
        /// </summary>
        public double GetDensity(IMaterial material)
        {
            if (material == null)
            {
                return 0;
            }

            switch (material.MaterialType)
            {
                case Domain.DataTransferObject.Enums.MaterialType.SteelWelded:
                case Domain.DataTransferObject.Enums.MaterialType.Steel:
                case Domain.DataTransferObject.Enums.MaterialType.SteelRolled:
                case Domain.DataTransferObject.Enums.MaterialType.SteelColdWorked:
                    return GetSteel(material).Density;
                case Domain.DataTransferObject.Enums.MaterialType.Concrete:
                    return GetConcrete(material).Density;
                case Domain.DataTransferObject.Enums.MaterialType.Timber:
                    return GetTimber(material).Density;
                default:
                    // Any MaterialType not listed above, such as a later enum value, throws
                    // instead of falling back to 0 like the guid overload does.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
