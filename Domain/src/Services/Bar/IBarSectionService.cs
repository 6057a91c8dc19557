/*
 * Reads the section materials and section areas at a bar's start and end, its largest and smallest
 * section area, and its average section weight. Every query except the average weight accepts
 * either the bar mark or its Guid; the average weight takes only the mark.
 */
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.SectionMaterial;
using System;
using System.Collections.Generic;

namespace Domain.Services.Bar
{
    public interface IBarSectionService
    {
        IEnumerable<ISectionMaterial> GetStartSection(Guid markBarGuid);
        IEnumerable<ISectionMaterial> GetStartSection(IBarMark bar);

        IEnumerable<ISectionMaterial> GetEndSection(Guid markBarGuid);
        IEnumerable<ISectionMaterial> GetEndSection(IBarMark bar);

        double GetStartSectionArea(Guid markBarGuid);
        double GetStartSectionArea(IBarMark bar);

        double GetEndSectionArea(Guid markBarGuid);
        double GetEndSectionArea(IBarMark bar);

        double GetMaximumSectionArea(Guid markBarGuid);
        double GetMaximumSectionArea(IBarMark bar);

        double GetMinimumSectionArea(Guid markBarGuid);
        double GetMinimumSectionArea(IBarMark bar);

        double GetAverageWeightSections(IBarMark bar);
    }
}
