/*
 * Pairs a section Guid with a material Guid, plus its own Guid and a CombinedSectionMaterialGuid;
 * it stores these keys without checking them.
 */
using System;

namespace Domain.DataTransferObject.SectionMaterial
{
    public class SectionMaterialDto
    {
        public Guid Guid
        {
            get;
            set;
        }

        public Guid CombinedSectionMaterialGuid
        {
            get;
            set;
        }

        public Guid SectionGuid
        {
            get;
            set;
        }

        public Guid MaterialGuid
        {
            get;
            set;
        }
    }
}
