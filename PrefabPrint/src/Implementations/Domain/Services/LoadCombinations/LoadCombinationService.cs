/*
 * Filters the load combinations held by the unit of work's repository. GetAllCalculated applies
 * the plastic rule: when the project is plastic optimized, only combinations with a plastic
 * solution are kept. Every "calculated" query builds on GetAllCalculated. GetAllToPrint and the
 * query that filters it by type skip that rule and filter only on the Print flag.
 */
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Domain.Services.LoadCombinations
{
  public class LoadCombinationService : ILoadCombinationService
  {
    private readonly IUnitOfWork unitOfWork;

    public LoadCombinationService(IUnitOfWork unitOfWork)
    {
      this.unitOfWork = unitOfWork;
    }

    public IEnumerable<ILoadCombination> GetAllToPrint()
    {
      // No plastic filter is applied here. Under plastic optimization this can return printable
      // combinations that GetAllCalculatedToPrint leaves out.
      return unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Where(loadCombination => loadCombination.Print);
    }

    public IEnumerable<ILoadCombination> GetAllCalculated()
    {
      // The flag is read once when this method is called, not when the result is enumerated. For
      // example, with three combinations where one lacks a plastic solution, this yields two under
      // plastic optimization and three otherwise.
      bool isPlasticCalculation = unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized();
      return unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Where(x => !isPlasticCalculation || x.IsPlasticSolutionFound);
    }

    public IEnumerable<ILoadCombination> GetAllCalculatedToPrint()
    {
      // Applies the plastic rule first and then the Print flag, so a combination must pass both
      // checks.
      return GetAllCalculated().Where(x => x.Print);
    }

    public IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesCalculated()
    {
      // Distinct removes repeated types, so each calculated type appears once however many
      // combinations share it.
      return GetAllCalculated().Select(x => x.LoadCombinationType).Distinct();
    }

    public IEnumerable<ILoadCombination> GetAllLoadCombinationsToPrintByType(LoadCombinationType loadCombinationType)
    {
      // Built on GetAllToPrint, so the plastic rule does not apply to this result.
      return GetAllToPrint().Where(loadCombination => loadCombination.LoadCombinationType == loadCombinationType);
    }

    public IEnumerable<ILoadCombination> GetAllLoadCombinationsCalculatedByType(LoadCombinationType loadCombinationType)
    {
      return GetAllCalculated().Where(loadCombination => loadCombination.LoadCombinationType == loadCombinationType);
    }

    public IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesToPrint()
    {
      return GetAllCalculatedToPrint().Select(x => x.LoadCombinationType).Distinct();
    }

    public bool AnyCalculatedToPrint()
    {
      // Any stops at the first printable calculated combination, so an empty repository or one
      // with nothing printable gives false.
      return GetAllCalculatedToPrint().Any();
    }
  }
}
