/*
 * User manual item contract: an IKeyWords entry that carries a settable UserManualEnum and a
 * title.
 */
using Common.Builders.Common;

namespace PrefabPrint.ViewModels.Builders.UserManual {
    public interface IUserManualViewModel : IKeyWords {
	
	    PrefabPrint.UserManual.UserManualEnum UserManual { get; set; }
	    
	    string Title { get; set; }
    }
}
