/*
 * Keeps a three-state select-all flag in step with the Print flags of a list of load combinations.
 * The constructor subscribes to the collection, so each added item's PropertyChanged is hooked and
 * each removed item's is unhooked. A Print change then runs Update, which recomputes the flag from
 * active items only. In the other direction, SetLoadCombinationsSelection pushes a true or false
 * flag onto all active items. While it does this, checkAllChanged is set, so the per-item changes
 * it causes don't feed back into Update.
 */
using Common.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace PrefabPrint.ViewModels.LoadCombination
{
    public class LoadCombinationViewModels : BaseViewModel
    {
        /// <summary>
        /// True only while SetLoadCombinationsSelection runs. It makes PrintPropertyChanged ignore
        /// the Print notifications caused by the bulk set.
        /// </summary>
        private bool checkAllChanged;
        /// <summary>
        /// True when every active combination prints, false when none does, and null when they are
        /// mixed.
        /// </summary>
        private bool? isAllLoadCombinationsSelected;
        private ObservableCollection<LoadCombinationViewModel> loadCombinations = new ObservableCollection<LoadCombinationViewModel>();
        public LoadCombinationViewModels()
        {
            // Hooks only the collection held at construction. Items must arrive through this
            // collection's add notifications to be watched.
            LoadCombinations.CollectionChanged += CollectionChangedMethod;
        }

        #region Properties

        public bool? IsAllLoadCombinationsSelected
        {
            get => isAllLoadCombinationsSelected;
            set
            {
                if (bool.Equals(IsAllLoadCombinationsSelected, value))
                    return;

                isAllLoadCombinationsSelected = value;
                // The command property is announced as well, so bindings re-read it; each read
                // builds a new RelayCommand.
                OnPropertyChanged("IsAllLoadCombinationsSelectedCommand");
                OnPropertyChanged("IsAllLoadCombinationsSelected");
            }
        }

        public ICommand IsAllLoadCombinationsSelectedCommand => new RelayCommand(SetLoadCombinationsSelection);

        public ObservableCollection<LoadCombinationViewModel> LoadCombinations
        {
            get => loadCombinations;
            set
            {
                if (Equals(LoadCombinations, value))
                    return;

                loadCombinations = value;
                OnPropertyChanged("IsAllLoadCombinationsSelectedCommand");
                OnPropertyChanged("LoadCombinations");
            }
        }
        #endregion

        #region Private Methods
        private void CollectionChangedMethod(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (LoadCombinationViewModel item in e.NewItems)
                {
                    item.PropertyChanged += PrintPropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (LoadCombinationViewModel item in e.OldItems)
                {
                    item.PropertyChanged -= PrintPropertyChanged;
                }
            }
        }

        private void PrintPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (checkAllChanged)
                return;
            // Only Print matters here; other property changes on an item leave the select-all flag
            // alone.
            if (e.PropertyName != "Print")
                return;
            Update();
        }

        public void SetLoadCombinationsSelection()
        {
            checkAllChanged = true;
            // A null flag has no state to push onto the items, so it is recomputed from them
            // instead.
            if (!IsAllLoadCombinationsSelected.HasValue)
            {
                Update();
                checkAllChanged = false;
                return;
            }
            bool state = IsAllLoadCombinationsSelected.Value;
            // Inactive combinations are skipped and keep their Print value.
            foreach (var item in LoadCombinations.Where(x => x.Active))
            {
                item.Print = state;
            }

            // The flag is cleared only after every active item is set, so none of those changes
            // reach Update.
            checkAllChanged = false;
        }

        private void Update()
        {
            // Example: three active items that print, don't print and print give anyPrint and
            // anyNotPrint both true, so the flag becomes null. With no active items both are
            // false, and the flag keeps its previous value.
            var anyPrint = LoadCombinations.Any(x => x.Print && x.Active);
            var anyNotPrint = LoadCombinations.Any(x => !x.Print && x.Active);

            if (anyPrint && anyNotPrint)
            {
                IsAllLoadCombinationsSelected = null;
                return;
            }

            if (anyPrint)
            {
                IsAllLoadCombinationsSelected = true;
            }
            if (anyNotPrint)
            {
                IsAllLoadCombinationsSelected = false;
            }

        }
        #endregion
    }
}
