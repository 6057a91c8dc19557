/*
 * Assembles a complete calculation report as a PDF in the temp directory by calling a fixed
 * sequence of section builders, with pdfBuilder as the shared output. Print sets the output path,
 * then adds the front page, table of contents, file information, load combination results, cross
 * sections, optional floor plans, elevations for each non-horizontal plane, bar result charts and
 * an optional equilibrium check, and then closes the document. Print settings read through the
 * unit of work decide which optional parts run. PrintFile and CurrentThreadPrintFile start a
 * print, and IsPrinting reports whether the builder holds a document that is still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Architecture;
using Common.Language.Default;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Section;
using Domain.Print;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.Drawing;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Equilibrium.FullStructure;
using PrefabPrint.Print.FrontPage;
using PrefabPrint.Print.LoadCombinationInformation;
using PrefabPrint.Print.Specification;
using PrefabPrint.Print.StoreyFloorPlan;
using PrefabPrint.Print.StoreyReactionInformation;
using PrefabPrint.Print.TableOfContent;
using PrefabPrint.Print.Tables.Bars;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print
{
    public class Printer : IPrinter
    {
        /// <summary>
        /// Print sets its output path and closes it, clears its Document on failure, and IsPrinting
        /// inspects it.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly IFileLocations fileLocations;
        private readonly PdfSections pdfSections;

        private readonly TableOfContent.TableOfContent tableOfContent;
        private readonly FileSpecification fileSpecification;
        private readonly CompanyInformation companyInformation;
        private readonly IElementService elementService;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        // Create all the planes
        private readonly PdfPlanes createPlanes;

        // Include overall dimensioning load combination results
        private readonly PdfLoadCombinationInformation pdfLoadCombinationInformation;

        /// <summary>
        /// Create the final equilibrium check. Note its not possible to create a equilibrium check in any element
        /// elementoperation, as the element, does not really know about its surroundings. But since the planes
        /// are created anyway, the task if given to pdftrussequilbriumcheck.
        /// </summary>
        private readonly PdfStructureEquilibrium pdfStructureEquilibrium;

        private readonly PrintFloorPlans printFloorPlans;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfBarResultCharts barResultCharts;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        public Printer(IPdfBuilder pdfBuilder, IPrintTimeEstimation printTimeEstimation, IFileLocations fileLocations, 
            PdfSections pdfSections, TableOfContent.TableOfContent tableOfContent, FileSpecification fileSpecification, 
            CompanyInformation companyInformation, IElementService elementService, PdfPlanes createPlanes, PdfLoadCombinationInformation pdfLoadCombinationInformation, 
            PdfStructureEquilibrium pdfStructureEquilibrium, PrintFloorPlans printFloorPlans, IUnitOfWork unitOfWork, 
            PdfBarResultCharts barResultCharts)
        {
            this.pdfBuilder = pdfBuilder;
            this.printTimeEstimation = printTimeEstimation;
            this.fileLocations = fileLocations;
            this.pdfSections = pdfSections;
            this.tableOfContent = tableOfContent;
            this.fileSpecification = fileSpecification;
            this.companyInformation = companyInformation;
            this.elementService = elementService;
            this.createPlanes = createPlanes;
            this.pdfLoadCombinationInformation = pdfLoadCombinationInformation;
            this.pdfStructureEquilibrium = pdfStructureEquilibrium;
            this.printFloorPlans = printFloorPlans;
            this.unitOfWork = unitOfWork;
            this.barResultCharts = barResultCharts;
        }

        public void CurrentThreadPrintFile()
        {
            // Print runs on a new thread and this method returns at once; unlike PrintFile, it
            // does not call printTimeEstimation.Initialize first.
            Thread thread = new Thread((() =>
            {
                // As a background thread it does not keep the process alive if the application
                // exits during a print.
                Thread.CurrentThread.IsBackground = true;
                this.Print();
            }));
            thread.Start();
        }

        public void PrintFile()
        {
            // The estimation is initialized before Print, which marks its elevation phases
            // finished later in the run.
            printTimeEstimation.Initialize();
            this.Print();
        }

        public bool IsPrinting()
        {
            // With no document there is no print in progress; otherwise a print counts as running
            // until the document is closed.
            if (pdfBuilder.Get == null)
            {
                return false;
            }
            return !pdfBuilder.Get.IsClosed();
        }

        public void Print()
        {
            try
            {
                // A fresh GUID file name for each run keeps successive reports in the temp
                // directory from overwriting each other.
                string pdfOutputPath = string.Format("{0}\\{1}.pdf", fileLocations.TempDirectory, Guid.NewGuid());

                // Add file path to pdfBuilder
                var canAdd = pdfBuilder.Path(pdfOutputPath);
                // A null result stops the print before any content is added; this return also
                // skips the estimation updates that follow the try block.
                if (canAdd == null) // Due to circular reference 
                {
                    return;
                }

                companyInformation.AddToDocument(); // print front page

                // The unique planes are fetched once, and the same list feeds both the table of
                // contents and the elevation loop below.
                List<Plane> planes = elementService.GetUniquePlanes().ToList();

                tableOfContent.Build(planes); // Table of content/index

                fileSpecification.AddToDocument(); // File information

                pdfLoadCombinationInformation.Create(); // Information about the elementtypetruss and the overall structure.

                pdfSections.AddCrossSectionsAsImagesToPdf(); // Section calculation

                // Floor plans are added only in full-size print format; any other format skips
                // this step.
                if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
                {
                    // Print floorplans - the storeys define the floorplan. The storeyline information is stored in truss.
                    this.AddStoreys();
                }

                if (planes.Any())
                {
                    // The elevations chapter heading is added once, on a new portrait A3 page,
                    // only when at least one plane exists and either elevation setting is on; it
                    // is registered under the reference name ElevationsChapter.
                    if (unitOfWork.PrintSettingsRepository.GetPrintElevations() ||
                        unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
                    {
                        pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsPortrait().Add.Section(SectionType.Chapter)
                            .Text(architectureLanguage.Elevations.UppercaseFirst()).ReferenceForThis("ElevationsChapter").AddToDocumentHere();
                        // Only the first plane that is actually drawn gets true; skipped
                        // horizontal planes do not use up the flag, so if the first plane is a
                        // floor plane, the second one receives it.
                        bool firstPlaneCreated = true;
                        foreach (Plane plane in planes)
                        {
                            // Skip projection to xy plane (floorplans), normal vector (0,0,1). If resultant is below threshold, they are considered parallel
                            if (plane.NormalVector3D.IsParallel(new Point3D(0, 0, 1), 6) == false)
                            {
                                createPlanes.Create(plane, firstPlaneCreated);
                                firstPlaneCreated = false;
                            }
                        }
                    }
                }

                // These estimation phases are marked finished even when no elevations were
                // printed; the maximum phase is finished only when its setting is on.
                printTimeEstimation.ElevationSummary().Finish();
                if (unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
                {
                    printTimeEstimation.ElevationMaximum().Finish();
                }
                printTimeEstimation.ElevationLoadCombinations().Finish();

                barResultCharts.CreateBarGraphs();

                // The equilibrium check is skipped whenever the redistribution type is FEMDesign,
                // even if the print setting asks for it.
                if (unitOfWork.OtherProjectInformationRepository.GetRedistributionType() != RedistributionTypeEnum.FEMDesign && unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
                {
                    pdfStructureEquilibrium.AddEquilibriumCheck();
                }

                pdfBuilder.Close();
            }
            catch (Exception e)
            {
                // Any exception abandons the document by setting Document to null and logging the
                // full exception text; it is not rethrown, so callers see no error.
                pdfBuilder.Document = null;
                Common.InversionOfControl.Base.IoC.Logger.Error(e.ToString());
            }

            // Runs after both a completed print and a caught exception, leaving the progress view
            // with all estimations finished and its cancel button relabelled with the upper-case
            // OK text.
            printTimeEstimation.GetViewModel().TimeEstimation.FinishAllEstimations();
            printTimeEstimation.GetViewModel().CancelText = defaultLanguage.Ok.ToUpperInvariant();
        }

        private void AddStoreys()
        {
            printFloorPlans.AddFloorPlansSetToPrint();
        }
    }
}
