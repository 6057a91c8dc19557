/*
 * Prints one plane. It selects the plane in the shared building selector, names it after its grid
 * line or as an elevation, and reports that name to the print progress view. It then adds summary
 * pages and storey drawings depending on the print settings. The selector must be set first,
 * because the later pages read the current location from it.
 */
using System.Diagnostics;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Architecture;
using Common.Language.Default;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.Summary;
using Domain.Services.Selector;

namespace PrefabPrint.Print.Drawing
{
  public class PdfPlanes
  {
    private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
    private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
    private readonly IUnitOfWork unitOfWork;
    private readonly Domain.Services.Selector.IBuildingSelector buildingSelector;
    private readonly IPrintTimeEstimation printTimeEstimation;
    private readonly PdfSummaryPage pdfSummaryPage;
    private readonly PdfSummaryMaximumElementForcesPage pdfSummaryMaximumElementForcesPage;
    private readonly PdfStoreyPlane pdfStoreyPlane;
    private string planeName;

    public PdfPlanes(
      IUnitOfWork unitOfWork,
      Domain.Services.Selector.IBuildingSelector buildingSelector,
      IPrintTimeEstimation printTimeEstimation,
      PdfSummaryPage pdfSummaryPage,
      PdfSummaryMaximumElementForcesPage pdfSummaryMaximumElementForcesPage,
      PdfStoreyPlane pdfStoreyPlane)
    {
      this.unitOfWork = unitOfWork;
      this.buildingSelector = buildingSelector;
      this.printTimeEstimation = printTimeEstimation;
      this.pdfSummaryPage = pdfSummaryPage;
      this.pdfSummaryMaximumElementForcesPage = pdfSummaryMaximumElementForcesPage;
      this.pdfStoreyPlane = pdfStoreyPlane;
    }

    public void Create(Plane plane, bool addChapter)
    {
      // Clearing first removes any earlier selection before the plane is set.
      this.buildingSelector.Clear().Location.Set.Plane(plane).SetLocation();
      Domain.Models.Dimension.Axis.IGridLine gridLine = this.buildingSelector.Location.Get.IsOnGridLine();
      // Planes on a grid line are named after the grid line, for example "Grid line A". Other
      // planes get the elevation word, with its first letter in upper case.
      this.planeName = gridLine == null ? this.architectureLanguage.Elevation.UppercaseFirst() : this.architectureLanguage.GridLine.UppercaseFirst() + " " + gridLine.GetGridLineName();
      // A blank line, then the plane name, is appended to the shared progress message.
      this.printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine();
      this.printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(this.planeName);
      // The summary page is printed if either setting is on. The maximum element-forces page needs
      // the maximum-elevations setting, and storey drawings need the elevations setting.
      if (this.unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations() || this.unitOfWork.PrintSettingsRepository.GetPrintElevations())
        this.pdfSummaryPage.Create(addChapter);
      if (this.unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
        this.pdfSummaryMaximumElementForcesPage.Create();
      if (!this.unitOfWork.PrintSettingsRepository.GetPrintElevations())
        return;
      this.CreateStoreys();
    }

    private void CreateStoreys()
    {
      // This times the storey drawing and logs the elapsed milliseconds under "Elevation".
      Stopwatch stopwatch = Stopwatch.StartNew();
      this.pdfStoreyPlane.Create(null);
      stopwatch.Stop();
      IoC.Logger.Info(string.Format("Elevation {0}", stopwatch.ElapsedMilliseconds));
    }
  }
}
