using System.Collections.ObjectModel;
using Common.Builders.Common;
using PrefabPrint.UserManual;
using PrefabPrint.UserManual.ViewModels.Base.TreeView;

namespace PrefabPrint.ViewModels.Builders.TreeView {
    /// <summary>
    /// Builds one header item of the user manual tree and its sub levels. Header and icon go to the
    /// item last started: the header item, then each added sub level. Every item makes its own
    /// command for its manual, so UserManualViewModel must be resolvable while this builds.
    /// </summary>
    public class TreeViewHeaderViewModelBuilder : INewTreeViewUserManualItem,
                                                  IUserManualTreeViewBuilder<TreeViewUserManualHeaderViewModel>,
                                                  IUserManualSubLevelTreeViewBuilder,
                                                  IHeaderBuilder<IUserManualSubLevelTreeViewBuilder> {
        private TreeViewUserManualHeaderViewModel headerItem;
        private TreeViewUserManualHeaderViewModel currentItem;

        public IUserManualTreeViewBuilder<TreeViewUserManualHeaderViewModel> NewUserManualHeaderItem(UserManualEnum manual) {
            headerItem = NewItem(manual);
            currentItem = headerItem;
            return this;
        }

        public IUserManualTreeViewBuilder<TreeViewUserManualHeaderViewModel> SetHeader(string headerText) {
            currentItem.Header = headerText;
            return this;
        }

        IUserManualSubLevelTreeViewBuilder IHeaderBuilder<IUserManualSubLevelTreeViewBuilder>.SetHeader(string headerText) {
            currentItem.Header = headerText;
            return this;
        }

        public IUserManualTreeViewBuilder<TreeViewUserManualHeaderViewModel> SetIcon(System.Enum icon) {
            currentItem.Icon = new TreeViewIconViewModel { IconType = icon.GetType(), Value = icon };
            return this;
        }

        public IHeaderBuilder<IUserManualSubLevelTreeViewBuilder> AddSubLevel(UserManualEnum levelManual) {
            currentItem = NewItem(levelManual);
            headerItem.SubLevel.Add(currentItem);
            return this;
        }

        public TreeViewUserManualHeaderViewModel Build() {
            return headerItem;
        }

        private static TreeViewUserManualHeaderViewModel NewItem(UserManualEnum manual) {
            return new TreeViewUserManualHeaderViewModel {
                SubLevel = new ObservableCollection<TreeViewSubLevelViewModel>(),
                UserManualEnum = manual
            };
        }
    }
}
