using Domain.UnitOfWork;
using PrefabPrint.ViewModels.LoadCombination;

namespace PrefabPrint.ViewModels.Builders.LoadCombination
{
    /// <summary>
    /// Builds the load combination list of the print and export pages from the loaded model.
    /// </summary>
    public class LoadCombinationViewModelBuilder
    {
        private readonly IUnitOfWork unitOfWork;

        public LoadCombinationViewModelBuilder(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public LoadCombinationViewModels Build()
        {
            var loadCombinationViewModels = new LoadCombinationViewModels();
            foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAll())
            {
                loadCombinationViewModels.LoadCombinations.Add(new LoadCombinationViewModel(loadCombination));
            }

            // The select-all state starts null, so this works it out from the items.
            loadCombinationViewModels.SetLoadCombinationsSelection();
            return loadCombinationViewModels;
        }
    }
}
