/*
 * FEM result store keyed by element and load combination, with bar helpers returning ILineResult
 * along a bar's axis or where a Plane cuts it. Unlike the matching call in IBarResultRepository,
 * the line index lookup here has no default index.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Element;
using Domain.Models.Dimension.Mark.Bars;

namespace Domain.UnitOfWork.Repository {
    public interface IFEMResultRepository : IRepository<IFEMResult> {
        IEnumerable<IFEMResult> GetAllFEMResultOnElements(IEnumerable<Guid> elementGuids);
        IEnumerable<IFEMResult> GetAllFEMResultOnElement(Guid elementGuid);
        IEnumerable<IFEMResult> GetAllFEMResultWithinLoadCombinationElement(Guid loadCombinationGuid, Guid elementGuid);
        IEnumerable<ILineResult> GetBarReactionsAlongAxis(Guid loadCombinationGuid, Guid elementGuid);
        ILineResult GetBarReactionAtPlaneIntersection(Guid loadCombinationGuid, IElementDefinition<IBarLocationMark> bar, Plane plane);
        IFEMResult GetAllFEMResultWithinLoadCombinationElementAndLineIndex(Guid loadCombinationGuid, Guid elementGuid, int lineIndex);
    }
}
