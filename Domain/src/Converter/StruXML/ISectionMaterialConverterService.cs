/*
 * Builds section materials from a merged-section map shaped like the output of
 * ISectionConverterService.GetMergedSections.
 */
using Domain.Models.Dimension.SectionMaterial;
using System;
using System.Collections.Generic;

namespace Domain.Converter.StruXML
{
    public interface ISectionMaterialConverterService
    {
        IEnumerable<ISectionMaterial> Convert(Dictionary<Guid, IEnumerable<Guid>> mergedSections);
    }
}
