/*
 * Contract that pairs a description string with a TreeViewUserManualHeaderViewModel for the top
 * tree level.
 */
using PrefabPrint.UserManual.ViewModels.Base.TreeView;

namespace PrefabPrint.UserManual.ViewModels.Base {
	
	public interface IUserManualTreeViewLevel1 {
		
		string GetDescription();

		TreeViewUserManualHeaderViewModel GetTreeView();
	}
}
