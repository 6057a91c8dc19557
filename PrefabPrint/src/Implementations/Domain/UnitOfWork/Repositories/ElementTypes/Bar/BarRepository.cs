/*
 * Filters the bar marks held by the base repository, either by element type or by the section
 * guids at their two ends. Every query is a lazy LINQ filter over GetAll(). Each enumeration
 * therefore runs it again and sees the collection as it is at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Bar
{
    public class BarRepository : Repository<IBarMark>, IBarRepository
    {
        public BarRepository(IEnumerable<IBarMark> context) : base(context)
        {
        }

        public IEnumerable<IBarMark> GetAllTrusses()
        {
            return GetAll().Where(barMark => barMark.Type == ElementType.Truss);
        }
        public IEnumerable<IBarMark> GetAllWhichIsNotTrusses()
        {
            // This is the complement of GetAllTrusses: columns, beams, fictitious bars and any
            // other non-truss type all pass.
            return GetAll().Where(barMark => barMark.Type != ElementType.Truss);
        }

        public IEnumerable<IBarMark> GetAllColumns()
        {
            return GetAll().Where(barMark => barMark.Type == ElementType.Column);
        }

        public IEnumerable<IBarMark> GetAllBeams()
        {
            return GetAll().Where(barMark => barMark.Type == ElementType.Beam);
        }

        public IEnumerable<IBarMark> GetAllFictiousBars()
        {
            return GetAll().Where(barMark => barMark.Type == ElementType.FictitiousBar);
        }

        public IEnumerable<IBarMark> GetBarMarksWithSection(Guid sectionGuid)
        {
            // A bar whose start and end sections both match is yielded once, not twice, because
            // Where tests each mark a single time.
            return GetAll().Where((barMark)=>barMark.StartSection==sectionGuid || barMark.EndSection==sectionGuid);
        }
        public IEnumerable<IBarMark> GetBarMarksWithStartSection(Guid startSectionGuid)
        {
            // Unlike GetBarMarksWithSection, a mark that matches only at its end section is left
            // out.
            return GetAll().Where((barMark)=>barMark.StartSection==startSectionGuid);
        }
        public IEnumerable<IBarMark> GetBarMarksWithEndSection(Guid endSectionGuid)
        {
            return GetAll().Where((barMark) => barMark.EndSection == endSectionGuid);
        }
    }
}
