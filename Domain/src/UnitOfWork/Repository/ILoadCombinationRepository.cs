/*
 * Load combination store adding two filtered listings; their filter rules live in the
 * implementation, not in this contract.
 */
using System.Collections;
using Domain.Models.Dimension.LoadCombination;
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination.LoadCase;

namespace Domain.UnitOfWork.Repository {
    public interface ILoadCombinationRepository : IRepository<ILoadCombination> {
        IEnumerable<ILoadCombination> GetAllCalculatedInFemDesign();
        IEnumerable<ILoadCombination> GetAllToPrint();
    }
}
