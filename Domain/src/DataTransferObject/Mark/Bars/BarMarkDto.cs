/*
 * Describes a bar mark: the physical alignment inherited from ElementMarkPhysicalDto, a section
 * type with start and end section Guids, its edge, and lists of plastic limits for tension and for
 * compression.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Mark;
using Domain.DataTransferObject.Stiffness;
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.Mark.Bars
{
    public class BarMarkDto : ElementMarkPhysicalDto
    {
        public SectionType SectionType { get; set; }
        public Guid StartSection { get; set; }
        public Guid EndSection { get; set; }
        public EdgeDto Edge { get; set; }
        public IList<TrussPlasticLimitDto> TensionLimit { get; set; }
        public IList<TrussPlasticLimitDto> CompressionLimit { get; set; }
    }
}
