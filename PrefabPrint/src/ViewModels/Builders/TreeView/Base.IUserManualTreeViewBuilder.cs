/*
 * Joins the header and icon builder steps with IBuild<T>. Both steps are parameterized with this
 * interface so their calls can chain. AddSubLevel switches to a sub level header builder for a
 * given UserManualEnum.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;

namespace PrefabPrint.ViewModels.Builders.TreeView {
    public interface IUserManualTreeViewBuilder<out T> : IHeaderBuilder<IUserManualTreeViewBuilder<T>>, 
                                                          IIconBuilder<IUserManualTreeViewBuilder<T>>,
                                                          IBuild<T> {
        
        IHeaderBuilder<IUserManualSubLevelTreeViewBuilder> AddSubLevel(PrefabPrint.UserManual.UserManualEnum levelManual);
    }
}
