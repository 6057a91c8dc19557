using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Common.ViewModels.Base;
using Domain.Language.KeyWords;
using PrefabPrint.UserManual;
using PrefabPrint.UserManual.ViewModels.Base.TreeView;
using PrefabPrint.ViewModels.Builders.TreeView;

namespace PrefabPrint.ViewModels.UserManual
{
    /// <summary>
    /// The user manual page: the tree of topics with their videos and step-by-step guides, and the
    /// item chosen in it. The tree is built on first use, not in the constructor, because each of
    /// its items gets its command from this (singleton) view model through the container.
    /// </summary>
    public class UserManualViewModel : BaseViewModel
    {
        private readonly INewTreeViewUserManualItem treeViewBuilder;
        private readonly KeyWordsLanguage keyWordsLanguage = new();
        private readonly MechanicsLanguage mechanicsLanguage = new();
        private ObservableCollection<TreeViewUserManualHeaderViewModel> treeView;
        private TreeViewSubLevelViewModel selectedUserManual;

        public UserManualViewModel(INewTreeViewUserManualItem treeViewBuilder)
        {
            this.treeViewBuilder = treeViewBuilder;
        }

        public ObservableCollection<TreeViewUserManualHeaderViewModel> TreeView => treeView ??= BuildTreeView();

        /// <summary>
        /// The tree item whose command ran last; the page shows it and its sub levels.
        /// </summary>
        public TreeViewSubLevelViewModel SelectedUserManual
        {
            get => selectedUserManual;
            set
            {
                if (Equals(selectedUserManual, value))
                {
                    return;
                }

                selectedUserManual = value;
                OnPropertyChanged(nameof(SelectedUserManual));
            }
        }

        public ICommand CreateUserManualCommand(UserManualEnum userManual)
        {
            return new RelayCommand(() =>
                SelectedUserManual = TreeView.Concat(TreeView.SelectMany(item => item.SubLevel))
                    .First(item => item.UserManualEnum == userManual));
        }

        private ObservableCollection<TreeViewUserManualHeaderViewModel> BuildTreeView()
        {
            return new ObservableCollection<TreeViewUserManualHeaderViewModel>
            {
                treeViewBuilder.NewUserManualHeaderItem(UserManualEnum.Modeling).SetHeader("Modeling")
                    .AddSubLevel(UserManualEnum.ModelingVideos).SetHeader(keyWordsLanguage.Video)
                    .AddSubLevel(UserManualEnum.ModelingStepByStepGuides).SetHeader(keyWordsLanguage.StepByStep)
                    .Build(),
                treeViewBuilder.NewUserManualHeaderItem(UserManualEnum.Design).SetHeader(keyWordsLanguage.Design)
                    .AddSubLevel(UserManualEnum.DesignVideos).SetHeader(keyWordsLanguage.Video)
                    .AddSubLevel(UserManualEnum.DesignStepByStepGuides).SetHeader(keyWordsLanguage.StepByStep)
                    .Build(),
                treeViewBuilder.NewUserManualHeaderItem(UserManualEnum.Loads).SetHeader(mechanicsLanguage.Loads.UppercaseFirst())
                    .AddSubLevel(UserManualEnum.LoadsVideos).SetHeader(keyWordsLanguage.Video)
                    .Build()
            };
        }
    }
}
