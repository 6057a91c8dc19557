/*
 * Collects concealed bars, either all of them or those of given slab marks, returned as hash sets
 * so equal bars appear once.
 */
using Domain.Models.Dimension.Mark.Bars.ConcealedBar;
using Domain.Models.Dimension.Mark.Slabs;
using System.Collections.Generic;

namespace Domain.Services.Bar
{
    public interface IConcealedBarService
    {
        HashSet<ConcealedBar> GetAllConcealedBars();
        HashSet<ConcealedBar> GetConcealedBars(IEnumerable<ISlabMark> slabMarks);
        HashSet<ConcealedBar> GetConcealedBars(ISlabMark slabMark);
    }
}
