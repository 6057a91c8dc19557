/*
 * Converts to ISection items, and also reports merged sections as a map from one Guid to many
 * Guids.
 */
using Domain.Converter.StruXML;
using Domain.Models.Dimension.Section;
using System;
using System.Collections.Generic;

namespace Domain.Converter.StruXML
{
    public interface ISectionConverterService : IEnumerableConverter<ISection>
    {
        Dictionary<Guid, IEnumerable<Guid>> GetMergedSections();
    }
}
