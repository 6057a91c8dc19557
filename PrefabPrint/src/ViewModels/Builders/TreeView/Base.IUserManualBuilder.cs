/*
 * Tree builder: AddSubLevel opens a header builder for a sub level keyed by UserManualEnum, and
 * FinishBuild returns a TreeViewUserManualHeaderViewModel.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using PrefabPrint.UserManual.ViewModels.Base.TreeView;

namespace PrefabPrint.ViewModels.Builders.TreeView {
    public interface IUserManualBuilder : IBuild<IUserManualBuilder> {

        IHeaderBuilder<IUserManualSubLevelTreeViewBuilder> AddSubLevel(PrefabPrint.UserManual.UserManualEnum levelManual);

        TreeViewUserManualHeaderViewModel FinishBuild();
    }
}
