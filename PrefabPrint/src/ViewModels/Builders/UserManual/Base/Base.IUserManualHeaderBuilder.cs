/*
 * Header level builder contract that combines select-all over IUserManualViewModel items with the
 * first tree level. It adds getters for the video list view model, the step-by-step list view
 * model and the step-by-step guide sequence itself.
 */
using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;
using PrefabPrint.UserManual.ViewModels.Base;
using PrefabPrint.UserManual.ViewModels.StepByStep;
using PrefabPrint.UserManual.ViewModels.Video;

namespace PrefabPrint.ViewModels.Builders.UserManual.Base {
    public interface IUserManualHeaderBuilder : ISelectAll<IEnumerable<IUserManualViewModel>>, IUserManualTreeViewLevel1 {
	    
        IVideosViewModel GetVideosList();
	    
        IStepByStepGuidesViewModel GetStepByStepList();
        IEnumerable<IUserManualViewModel> GetStepByStepGuides();
    }
}
