/*
 * Links a section and a material by Guid and stores a third Guid, CombinedSectionMaterialGuid.
 */
using System;
using Common.FileManagement;

namespace Domain.Models.Dimension.SectionMaterial
{
    public interface ISectionMaterial : IModel, ICloneable<ISectionMaterial>
    {
        #region Properites
        Guid CombinedSectionMaterialGuid { get; set; }
        Guid SectionGuid { get; set; }
        Guid MaterialGuid { get; set; }

        #endregion
    }
}
