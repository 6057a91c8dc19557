/*
 * Contract for progress reporting across the parts of a print, from file specification and cross
 * sections to floor plans and maximum graphs. Each part method returns an IProgressStartFinish,
 * whose StartIteration and Finish calls mark progress on that part.
 */
using Common.ViewModels.Dialogs.ProgressBox;

namespace PrefabPrint.Print.Dialog {

	public interface IPrintTimeEstimation {

		void Initialize();

		IProgressStartFinish FileSpecification();
		IProgressStartFinish LoadCombinationInformation();
		IProgressStartFinish CrossSections();
		IProgressStartFinish CompanyInformation();
		IProgressStartFinish TableOfContent();
		IProgressStartFinish ElevationSummary();
		IProgressStartFinish ElevationMaximum();
		IProgressStartFinish ElevationLoadCombinations();
		IProgressStartFinish FloorPlan();
		IProgressStartFinish FloorPlanAllLoadCombinationsInOne();
		IProgressStartFinish FloorPlanOneLoadCombinationPerPage();
		IProgressStartFinish FloorPlanMaximumLoadCombinationType();
		IProgressStartFinish BeamGraphs();
		IProgressStartFinish ColumnGraphs();
		IProgressStartFinish FictitiousBarGraphs();
		IProgressStartFinish MaxBeamGraphs();
		IProgressStartFinish MaxColumnGraphs();
		IProgressStartFinish MaxFictitiousBarGraphs();

		/// <summary>
		/// Gives the DialogProgressBoxViewModel from the Common progress box library, which a
		/// dialog can display.
		/// </summary>
		DialogProgressBoxViewModel GetViewModel();
	}
}
