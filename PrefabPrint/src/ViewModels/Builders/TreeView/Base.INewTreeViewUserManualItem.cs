/*
 * Factory contract: given a UserManualEnum, it returns a fluent tree view builder typed on
 * TreeViewUserManualHeaderViewModel.
 */
using PrefabPrint.UserManual.ViewModels.Base.TreeView;

namespace PrefabPrint.ViewModels.Builders.TreeView {
    public interface INewTreeViewUserManualItem {

        IUserManualTreeViewBuilder<TreeViewUserManualHeaderViewModel> NewUserManualHeaderItem(PrefabPrint.UserManual.UserManualEnum manual);
    }
}
