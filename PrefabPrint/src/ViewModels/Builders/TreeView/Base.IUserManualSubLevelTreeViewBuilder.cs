using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using PrefabPrint.UserManual.ViewModels.Base.TreeView;

namespace PrefabPrint.ViewModels.Builders.TreeView {
    /// <summary>
    /// A sub level whose header is set: add the next sub level of the same header item, or end the
    /// chain with Build.
    /// </summary>
    public interface IUserManualSubLevelTreeViewBuilder : IBuild<TreeViewUserManualHeaderViewModel> {

        IHeaderBuilder<IUserManualSubLevelTreeViewBuilder> AddSubLevel(PrefabPrint.UserManual.UserManualEnum levelManual);
    }
}
