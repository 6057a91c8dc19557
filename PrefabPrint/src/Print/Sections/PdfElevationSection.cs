/*
 * Adds a document section for the plane currently selected in the building selector. The section's
 * title is the grid-line name, or the elevation word when the plane is not on a grid line. Its
 * reference is the selector's plane reference, and GetSectionReference returns the same string, so
 * links to the section resolve to it.
 */
using Common.ExtensionMethods;
using Common.Language.Architecture;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print;
using Domain.Services.Selector;

namespace PrefabPrint.Print.Sections
{
  public class PdfElevationSection : IPdfSection
  {
    private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
    private readonly IPdfBuilder pdfBuilder;
    private readonly Domain.Services.Selector.IBuildingSelector buildingSelector;
    
    public PdfElevationSection(IPdfBuilder pdfBuilder, Domain.Services.Selector.IBuildingSelector buildingSelector)
    {
      this.pdfBuilder = pdfBuilder;
      this.buildingSelector = buildingSelector;
    }

    public void AddToDocument()
    {
      Domain.Models.Dimension.Axis.IGridLine gridLine = buildingSelector.Location.Get.IsOnGridLine();
      string title = gridLine == null ? this.architectureLanguage.Elevation.UppercaseFirst() : this.architectureLanguage.GridLine.UppercaseFirst() + " " + gridLine.GetGridLineName();
      this.pdfBuilder.Add.Section(SectionType.Section).Text(title).ReferenceForThis(this.buildingSelector.Reference.Plane()).AddToDocumentHere();
    }

    public string GetSectionReference() => this.buildingSelector.Reference.Plane();
  }
}
