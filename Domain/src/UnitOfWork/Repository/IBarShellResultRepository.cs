/*
 * Bar-shell result store with lookups by connection: by shells, by bars, by any element, or by one
 * point connection Guid, plus a query for results carrying any load.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.BarShellResult;

namespace Domain.UnitOfWork.Repository {
    public interface IBarShellResultRepository : IRepository<IBarShellResult> {
        IEnumerable<IBarShellResult> GetAllConnectedToShells(IEnumerable<Guid> shellGuids);
        IEnumerable<IBarShellResult> GetAllConnectedToAnything(IEnumerable<Guid> elementGuids);
        IEnumerable<IBarShellResult> GetAllConnectedToAny(Guid elementGuid);
        IEnumerable<IBarShellResult> GetAllConnectedToShell(Guid shellGuid);
        IEnumerable<IBarShellResult> GetAllConnectedToBar(Guid barGuid);
        IBarShellResult GetPointConnectionResult(Guid pointConnectionGuid);
        IEnumerable<IBarShellResult> GetAllWithAnyLoad();
    }
}
