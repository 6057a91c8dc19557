/*
 * Describes a cross-section by Guid, name, section type, material type and geometry.
 */
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using System;

namespace Domain.DataTransferObject.Section
{
    public class SectionDto
    {
        public Guid Guid
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public SectionType SectionType
        {
            get;
            set;
        }

        public MaterialType MaterialType
        {
            get;
            set;
        }

        /// <summary>
        /// NameCode, NameType and NameSize are stored apart from Name. Nothing here keeps them
        /// consistent with it, so update all that apply together.
        /// </summary>
        public string NameCode
        {
            get;
            set;
        }

        public string NameType
        {
            get;
            set;
        }

        public string NameSize
        {
            get;
            set;
        }

        public GeometryDto Geometry
        {
            get;
            set;
        }
    }
}
