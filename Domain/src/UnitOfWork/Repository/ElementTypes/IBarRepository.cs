/*
 * Bar mark store adding filters by bar kind and by section Guid, with separate lookups for the
 * section, start section and end section.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;

namespace Domain.UnitOfWork.Repository.ElementTypes {
    public interface IBarRepository : IRepository<IBarMark> {
        IEnumerable<IBarMark> GetAllTrusses();
        IEnumerable<IBarMark> GetAllWhichIsNotTrusses();
        IEnumerable<IBarMark> GetAllColumns();
        IEnumerable<IBarMark> GetAllFictiousBars();
        IEnumerable<IBarMark> GetAllBeams();
        IEnumerable<IBarMark> GetBarMarksWithSection(Guid sectionGuid);
        IEnumerable<IBarMark> GetBarMarksWithStartSection(Guid startSectionGuid);
        IEnumerable<IBarMark> GetBarMarksWithEndSection(Guid endSectionGuid);
    }
}
