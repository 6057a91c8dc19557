/*
 * Groups several SectionCompositeDto parts under one Guid; SectionComposition is null until
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.Section.Composite
{
    public class SectionCompositeCombinedDto
    {
        public Guid Guid { get; set; }
        public IEnumerable<SectionCompositeDto> SectionComposition { get; set; }
    }
}
