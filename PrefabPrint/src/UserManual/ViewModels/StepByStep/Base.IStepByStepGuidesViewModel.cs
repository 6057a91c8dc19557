/*
 * View model contract with a settable title and description and a settable sequence of
 * IUserManualViewModel step-by-step guides.
 */
using System.Collections.Generic;

namespace PrefabPrint.UserManual.ViewModels.StepByStep {
    public interface IStepByStepGuidesViewModel {
	    
	    string Title { get; set; }
	    string Description { get; set; }

	    IEnumerable<PrefabPrint.ViewModels.Builders.UserManual.IUserManualViewModel> StepByStepGuides { get; set; }
    }
}
