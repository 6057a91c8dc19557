/*
 * Links one section Guid to one material Guid and converts between this model and its transfer
 * object.
 */
using Domain.DataTransferObject.SectionMaterial;

namespace Domain.Models.Dimension.SectionMaterial
{
    /// <summary>
    /// Ties one section to one material; sections merged from one model section share the
    /// combined Guid.
    /// </summary>
    public class SectionMaterial : SectionMaterialDto, ISectionMaterial, IDto<SectionMaterialDto>
    {
        public SectionMaterial()
        {
        }

        public SectionMaterial(SectionMaterialDto dto)
        {
            Guid = dto.Guid;
            CombinedSectionMaterialGuid = dto.CombinedSectionMaterialGuid;
            SectionGuid = dto.SectionGuid;
            MaterialGuid = dto.MaterialGuid;
        }

        /// <summary>
        /// Builds a new instance through the copying constructor, which takes the four Guids.
        /// </summary>
        public ISectionMaterial DeepCopy()
        {
            return new SectionMaterial(this);
        }

        public ISectionMaterial ShallowCopy()
        {
            // MemberwiseClone copies every field into a new object of the same runtime type.
            return (ISectionMaterial)MemberwiseClone();
        }

        public SectionMaterialDto ConvertToDto()
        {
            // Returns this instance, so edits made through the transfer object change this model.
            return this;
        }
    }
}
