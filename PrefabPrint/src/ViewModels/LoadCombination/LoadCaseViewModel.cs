/*
 * Holds a load case's name, partial coefficient text and self-weight flag for binding. Each setter
 * stores the value and raises PropertyChanged with the property's name only when the value
 * actually changes.
 */
using Common.ViewModels.Base;

namespace PrefabPrint.ViewModels.LoadCombination
{
    public class LoadCaseViewModel : BaseViewModel
    {
        private string name;
        private string partialCoefficientString;
        private bool selfWeight;

        public string Name
        {
            get => name;
            set
            {
                // The comparison is ordinal, so changing "a" to "A" counts as a change and
                // notifies, while null to null does not.
                if (string.Equals(name, value, System.StringComparison.Ordinal))
                    return;

                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string PartialCoefficientString
        {
            get => partialCoefficientString;
            set
            {
                // PartialCoefficientString is kept as text and never parsed here, so any string,
                // including one that is not a number, is accepted.
                if (string.Equals(partialCoefficientString, value, System.StringComparison.Ordinal))
                    return;

                partialCoefficientString = value;
                OnPropertyChanged("PartialCoefficientString");
            }
        }

        public bool SelfWeight
        {
            get => selfWeight;
            set
            {
                if (selfWeight == value)
                    return;

                selfWeight = value;
                OnPropertyChanged("SelfWeight");
            }
        }

        public LoadCaseViewModel()
        { }
    }
}
