/*
 * Wraps one load combination for the print page list; its name and active state are read straight
 * from the combination, and only its print choice can be changed here.
 */
using Common.ViewModels.Base;
using Domain.Models.Dimension.LoadCombination;

namespace PrefabPrint.ViewModels.LoadCombination
{
    /// <summary>
    /// Shows one load combination; the Print flag is written through to the combination.
    /// </summary>
    public class LoadCombinationViewModel : BaseViewModel
    {
        private readonly ILoadCombination loadCombination;

        public LoadCombinationViewModel(ILoadCombination loadCombination)
        {
            this.loadCombination = loadCombination;
        }

        public string Name => loadCombination.Name;

        public bool Active => loadCombination.Active;

        public bool Print
        {
            get => loadCombination.Print;
            set
            {
                if (loadCombination.Print == value)
                    return;

                loadCombination.Print = value;
                // The property name is passed as a literal string, so renaming Print also means
                // changing this text.
                OnPropertyChanged("Print");
            }
        }
    }
}
