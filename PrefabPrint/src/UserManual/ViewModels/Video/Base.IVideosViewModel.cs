/*
 * Video list view model contract: settable title and description, and a getter only for the
 * BaseVideoViewModel sequence.
 */
using System.Collections.Generic;
using Common.ViewModels.Video;

namespace PrefabPrint.UserManual.ViewModels.Video {
    public interface IVideosViewModel {
	    
	    string Title { get; set; }
	    
	    string Description { get; set; }

	    IEnumerable<BaseVideoViewModel> Videos { get; }
    }
}
