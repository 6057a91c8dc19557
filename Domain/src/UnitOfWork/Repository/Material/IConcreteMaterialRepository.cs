/*
 * Concrete material store with factor lookups by material Guid and national annex; the upper shear
 * limit also depends on load combination type.
 */
using Common.Enum;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.Material.Types;
using System;

namespace Domain.UnitOfWork.Repository.Material {
    public interface IConcreteMaterialRepository : IRepository<IConcrete> {
        double EffectivenessFactor(Guid guid, NationalAnnexEnum nationalAnnex);
        double UpperShearLimit(Guid guid, NationalAnnexEnum nationalAnnex, 
            LoadCombinationType loadCombinationType);
    }
}
