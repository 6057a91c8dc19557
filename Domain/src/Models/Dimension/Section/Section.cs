/*
 * Describes a bar's cross section and converts it to and from SectionDto. Geometry is the only
 * member held as an object. For that reason the DTO constructor builds a new Geometry, and
 * DeepCopy replaces the cloned reference with a copy. Every other member is a Guid, string or enum
 * taken over as it is.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Section;
using Domain.Models.Dimension.GeometryParts;

namespace Domain.Models.Dimension.Section
{
    /// <summary>
    /// Cross section of a bar: its catalogue names, type, material type and geometry.
    /// </summary>
    public class Section : ISection, IDto<SectionDto>
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public SectionType SectionType { get; set; }
        public MaterialType MaterialType { get; set; }
        public string NameCode { get; set; }
        public string NameType { get; set; }
        public string NameSize { get; set; }
        /// <summary>
        /// A section made with the parameterless constructor starts with a new Geometry instead of
        /// null.
        /// </summary>
        public IGeometry Geometry { get; set; } = new GeometryParts.Geometry();

        public Section()
        {
        }

        public Section(SectionDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            SectionType = dto.SectionType;
            MaterialType = dto.MaterialType;
            NameCode = dto.NameCode;
            NameType = dto.NameType;
            NameSize = dto.NameSize;
            Geometry = new GeometryParts.Geometry(dto.Geometry);
        }

        public ISection DeepCopy()
        {
            // MemberwiseClone copies the Guid, names and enums, so the copy keeps this section's
            // Guid. The next line swaps in a separate geometry so that the two sections do not
            // share one.
            var section = (Section)MemberwiseClone();
            section.Geometry = Geometry.DeepCopy();
            return section;
        }

        public ISection ShallowCopy()
        {
            // The clone shares the Geometry object with this section.
            return (ISection)MemberwiseClone();
        }

        public SectionDto ConvertToDto()
        {
            // The cast needs the concrete Geometry type; any other IGeometry implementation throws
            // an InvalidCastException here.
            return new SectionDto
            {
                Guid = Guid,
                Name = Name,
                SectionType = SectionType,
                MaterialType = MaterialType,
                NameCode = NameCode,
                NameType = NameType,
                NameSize = NameSize,
                Geometry = ((GeometryParts.Geometry)Geometry).ConvertToDto()
            };
        }
    }
}
