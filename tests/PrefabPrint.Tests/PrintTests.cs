using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Converter;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.FEMResult;
using Domain.Print;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.Services.Print.Shells;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using iTextSharp.text.pdf;
using Ninject;
using PrefabPrint.Print.Tables.Loads.LineLoads;
using PrefabPrint.Print.Tables.EdgeConnections;
using PrefabPrint.Print.Tables.ShellInformation;
using PrefabPrint.ViewModels.Pages;
using PrefabPrint.ViewModels.Pages.Print;
using PribeDex.Eyeshot_src.ViewModels;
using PribeDex.Eyeshot_src.ViewPort;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The report (job 6) printed from the example model through IPrinter, and the print page's
    /// save-as-default commands (job 4). The front page waits for the 3D view's picture, whose
    /// viewport is a WinForms control: run under xvfb-run.
    /// </summary>
    [Collection("Kernel")]
    public class PrintTests
    {
        [Fact]
        public void ThePrintPageIsRefusedByTheLicenceAndTheReportBehindItHoldsTheUsersCompanyAndTheModelsPictureElementsAndValues()
        {
            IUnitOfWork unitOfWork = ImportModel();
            unitOfWork.PrintSettingsRepository.SetPrintFloorPlan(true);
            unitOfWork.PrintSettingsRepository.SetPrintElevations(true);
            string folder = NewPrintFolder();

            // The print page checks the licence first; here it refuses, so nothing is printed,
            // though the model's combination is calculated, as the results import marks it. The
            // page prints on a thread of its own, so the folder is watched for a while.
            unitOfWork.LoadCombinationRepository.GetAll().Single().Active = true;
            var printViewModel = IoC.Get<PrintViewModel>();
            printViewModel.PrintFileCommand.Execute(null);
            Assert.False(SpinWait.SpinUntil(() => Pdfs(folder).Any(), 2000));

            // The company the user gave on the settings page.
            var settingsPage = SettingsTests.NewPage(new SettingsTests.RecordingSetLanguage());
            settingsPage.CompanyName = "Example Precast Ltd";
            string report = Print(folder);
            settingsPage.CompanyName = null;

            Assert.Contains("Example Precast Ltd", report.Substring(0, report.IndexOf("=== page 2")));
            Assert.Contains("W1", report);
            Assert.Contains("W2", report);
            Assert.Contains("C1", report);
            Assert.Contains(unitOfWork.StoreyRepository.GetAll().Single().Name, report);
            // Wall weights: 2400 kg/m3 x 6 m x 3 m x 0.2 m x 9.81 m/s2 = 84.8 kN, and 56.5 kN for 4 m,
            // printed with the report's default comma separator.
            Assert.Contains(" = 84,8 kN", report);
            Assert.Contains(" = 56,5 kN", report);
            // The column's section area, 300 x 300 mm.
            Assert.Contains(" = 90000 mm", report);
            // The front page holds the 3D view's preview picture, as the worker renders it.
            Assert.Contains("1080 x 800", PdfText.Images(Pdfs(folder).Single(), 1));
        }

        [Fact]
        public void EachPrintSettingsPartIsInTheReportOnlyWhenChosen()
        {
            IUnitOfWork unitOfWork = ImportModel();
            var settings = unitOfWork.PrintSettingsRepository;
            var before = settings.GetAllPrintSettings();
            var redistribution = unitOfWork.OtherProjectInformationRepository.GetRedistributionType();
            // The equilibrium check is printed only after a plastic redistribution.
            unitOfWork.OtherProjectInformationRepository.SetRedistributionType(RedistributionTypeEnum.PlasticOptimized);
            var parts = new Dictionary<string, Action<bool>>
            {
                ["Table of contents"] = settings.SetPrintTableOfContents,
                ["Floor plans"] = settings.SetPrintFloorPlan,
                ["Elevations"] = settings.SetPrintElevations,
                ["Maximum load combination type"] = settings.SetPrintMaximumElevations,
                ["Equilibrium check"] = settings.SetPrintEquilibriumCheck,
            };

            foreach (bool chosen in new[] { true, false })
            {
                foreach (var setPart in parts.Values)
                {
                    setPart(chosen);
                }

                string report = Print(NewPrintFolder());

                foreach (string part in parts.Keys)
                {
                    // The maximum load combination page is printed in the A4 format only.
                    bool printed = chosen && part != "Maximum load combination type";
                    Assert.True(printed == report.Contains(part), $"{part}: chosen {chosen}");
                }
            }

            settings.SetPrintFormat(PrintFormat.A4Format);
            settings.SetPrintMaximumElevations(true);
            Assert.Contains("Maximum load combination type", Print(NewPrintFolder()));
            settings.SetPrintFormat(before.PrintFormat);

            // Put back for the other tests.
            settings.SetAllPrintSettings(before, false);
            unitOfWork.OtherProjectInformationRepository.SetRedistributionType(redistribution);
        }

        [Fact]
        public void ElevationsInThePagedFormatPrintWithTheBestFittedPaperOrientation()
        {
            IUnitOfWork unitOfWork = ImportModel();
            var settings = unitOfWork.PrintSettingsRepository;
            var before = settings.GetAllPrintSettings();
            var orientation = settings.GetPaperOrientationOptimization();

            // The print page's paper orientation choice "best fitted orientation".
            settings.SetPrintFormat(PrintFormat.A4Format);
            settings.SetPrintElevations(true);
            settings.SetPaperOrientationOptimization(PaperOrientation.PaperOrientationBestFitted);
            string report = Print(NewPrintFolder());

            settings.SetPaperOrientationOptimization(orientation);
            settings.SetAllPrintSettings(before, false);
            Assert.Contains("Elevations", report);
        }

        [Fact]
        public void FloorPlansWithOneLoadCombinationPerPageChosenOnThePagePrintAndSaveAsDefault()
        {
            IUnitOfWork unitOfWork = ImportModel();
            var defaults = unitOfWork.PrefabSettingsRepository.PrintSettings;
            bool floorPlans = defaults.GetPrintFloorPlan(), perPage = defaults.GetFloorPlanOneLoadCombinationPerPage(), allInOne = defaults.GetFloorPlanAllLoadCombinationsInOne();
            var before = unitOfWork.PrintSettingsRepository.GetAllPrintSettings();
            var page = new PrintFloorPlanViewModel(unitOfWork);

            // The check boxes.
            page.PrintFloorPlans = true;
            page.OneLoadCombinationPerPage = true;
            string report = Print(NewPrintFolder());

            // The floor plan chapter: the storey's plan, then the load combinations section with
            // the storey's pages, which only one-per-page prints while all-in-one is off.
            Assert.False(unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne());
            string floorPlanPart = report.Substring(report.IndexOf("Floor plans", StringComparison.Ordinal));
            Assert.Matches(@"load combinations\s+" + unitOfWork.StoreyRepository.GetAll().Single().Name, floorPlanPart);

            // The shipped default is off, so the button shows until the choice is saved.
            Assert.True(page.IsOneLoadCombinationPerPageSaveSettingsIconVisible);
            page.SavePrintFloorPlansAsDefaultSettingCommand.Execute(null);
            page.SaveLoadCombinationAsDefaultSettingCommand.Execute(null);
            var nextRun = new PrintFloorPlanViewModel(IoC.Kernel.Get<PrefabPrint.Implementations.Domain.UnitOfWork.UnitOfWork>());
            Assert.True(nextRun.PrintFloorPlans);
            Assert.True(nextRun.OneLoadCombinationPerPage);
            Assert.False(nextRun.IsPrintFloorPlansSaveSettingsIconVisible || nextRun.IsOneLoadCombinationPerPageSaveSettingsIconVisible);

            // Put back for the other tests.
            defaults.SetPrintFloorPlan(floorPlans);
            defaults.SetFloorPlanOneLoadCombinationPerPage(perPage);
            defaults.SetFloorPlanAllLoadCombinationsInOne(allInOne);
            unitOfWork.PrintSettingsRepository.SetAllPrintSettings(before, false);
        }

        [Fact]
        public void FormatElevationAndBarChoicesOnThePagePrintAndTheFormatSavedAsDefaultIsReadBack()
        {
            IUnitOfWork unitOfWork = ImportModel();
            var settings = unitOfWork.PrintSettingsRepository;
            var before = settings.GetAllPrintSettings();
            var defaults = unitOfWork.PrefabSettingsRepository.PrintSettings;
            var defaultFormat = defaults.GetPrintFormat();
            settings.SetPrintFloorPlan(true);
            settings.SetPrintElevations(true);
            // As the print page's controls take them.
            var format = IoC.Kernel.Get<PrintFormatViewModel>();
            var elevations = IoC.Kernel.Get<PrintElevationViewModel>();
            var bars = IoC.Kernel.Get<PrintBarsViewModel>();

            bars.PrintBeams = true;
            bars.PrintColumns = true;
            bars.PrintBarsAllLoadCombinations = true;
            elevations.PrintElevations = false;
            elevations.PrintMaximumElevations = false;
            string report = Print(NewPrintFolder());

            // The bar part: the model's one bar, column C1, gets its chapter (numbered, unlike the
            // floor plan's layer of the same name).
            Assert.Matches(@"\d\.\d\s+Columns", report);
            Assert.Contains("Floor plans", report);
            Assert.DoesNotContain("Elevations", report);

            // The floor plans are printed in the full size format only.
            format.SelectedPrintFormatSetting = PrintFormat.A4Format;
            Assert.DoesNotContain("Floor plans", Print(NewPrintFolder()));

            Assert.True(format.IsPrintFormatSaveSettingsIconVisible);
            format.SaveSelectedPrintFormatSettingAsDefaultCommand.Execute(null);
            Assert.False(format.IsPrintFormatSaveSettingsIconVisible);
            Assert.Equal(PrintFormat.A4Format, IoC.Kernel.Get<PrefabPrint.Implementations.Domain.UnitOfWork.UnitOfWork>().PrintSettingsRepository.GetPrintFormat());

            // Put back for the other tests.
            defaults.SetPrintFormat(defaultFormat);
            settings.SetAllPrintSettings(before, false);
        }

        [Fact]
        public void AShellDesignReportHoldsOnlyTheChosenShell()
        {
            IUnitOfWork unitOfWork = ImportModel();
            string path = Path.Combine(NewPrintFolder(), "W1.pdf");
            var pdfBuilder = IoC.Get<IPdfBuilder>();

            // The viewer's PrintShellDesignReport command: the report is printed on its own thread.
            IoC.Get<IPrintShells>().SetPath(path).PrintShellDesignReport(new[] { unitOfWork.ElementRepository.GetAll().Single(x => x.Name == "W1").Guid });
            Assert.True(SpinWait.SpinUntil(() => pdfBuilder.Document == null && new FileInfo(path).Length > 1000, 60000));

            string report = PdfText.Read(path);
            Assert.Contains("Element - W1", report);
            Assert.Contains(" = 84,8 kN", report);
            Assert.DoesNotContain("W2", report);
        }

        [Fact]
        public void APlaneSelectionPrintsElevationsOnlyOneFilePerPlaneAndPutsTheSettingsBack()
        {
            IUnitOfWork unitOfWork = ImportModel();
            var settings = unitOfWork.PrintSettingsRepository;
            settings.SetPrintFloorPlan(true);
            settings.SetPrintElevations(false);
            var elements = unitOfWork.ElementRepository.GetAll().ToList();
            elements.First().IsElementPrinted = false;
            var printed = elements.Select(x => x.IsElementPrinted).ToList();
            var planes = IoC.Get<IElementService>().GetUniquePlanes().ToList();
            string folder = NewPrintFolder();

            // The viewer's PrintPlaneSelection command.
            IoC.Get<IPrintShells>().PrintPlanesOneByOne(planes);

            string[] reports = Pdfs(folder).Select(PdfText.Read).ToArray();
            Assert.Equal(planes.Count, reports.Length);
            Assert.All(reports, report => Assert.Contains("Elevations", report));
            Assert.All(reports, report => Assert.DoesNotContain("Floor plans", report));
            Assert.True(settings.GetPrintFloorPlan());
            Assert.False(settings.GetPrintElevations());
            Assert.Equal(printed, unitOfWork.ElementRepository.GetAll().Select(x => x.IsElementPrinted));
            elements.First().IsElementPrinted = true;
        }

        /// <summary>
        /// Tables of W1's elevation started near the page bottom, as after a tall drawing. The
        /// combined normal and shear table (the model with its results: one reaction, along the
        /// wall's top), here in two rows: in the A3 format, where the table breaks pages, not even
        /// one row fits, so the table goes on on a new page, with its storey cell; in the A4
        /// format, which never breaks it, one row fits, and the storey cell still spans both rows,
        /// so the second row's cells stay in their columns. The element information table, which
        /// breaks pages in the A4 format, likewise goes on on a new page, with its storey cell,
        /// when no row fits.
        /// </summary>
        [Fact]
        public void TablesStartedNearThePageBottomKeepTheStoreyCellOverAllTheirRows()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModelWithResults();
            string storey = unitOfWork.StoreyRepository.GetAll().Single().Name;
            // W1's elevation with the combination chosen, as the elevations chapter selects them.
            var selector = IoC.Get<IBuildingSelector>();
            selector.Clear().Location.Set.Plane(IoC.Get<IElementService>().GetUniquePlanes().First()).SetLocation();
            selector.Loads.Set.LoadCombination(unitOfWork.LoadCombinationRepository.GetAll().Single().Guid);
            var reaction = selector.GetReactions.GetNormalAndShearEdgeConnectionReaction().Single();
            var rows = new List<ReactionSegment2D> { reaction, reaction };

            // The reactions start on an A3 page. The table's header, placed as the table starts,
            // takes about 17 mm: 30 mm above the bottom margin leave floor(13 / 6.93) - 3 = -2
            // rows, 48 mm leave floor(31 / 6.93) - 3 = 1.
            var a3 = PrintTable(PrintFormat.FullSizeFormat, FluentPDF.Enum.PaperSize.A3, 30, () => IoC.Get<CombinedNormalAndShearLoadTable>().Create(rows, new Point2D(0, 0), ""));
            Assert.Contains(a3, t => t.Text == storey);
            var a4 = PrintTable(PrintFormat.A4Format, FluentPDF.Enum.PaperSize.A3, 48, () => IoC.Get<CombinedNormalAndShearLoadTable>().Create(rows, new Point2D(0, 0), ""));
            // Each row's end X, 6 m, in the same column.
            var endXs = a4.Where(t => t.Text == "6").Select(t => t.X).ToList();
            Assert.Equal(2, endXs.Count);
            Assert.Equal(endXs[0], endXs[1]);

            // The summary's element information starts on an A4 page; its heading and the wall's
            // size take about 47 mm before the table: 60 mm leave -2 rows.
            var shells = PrintTable(PrintFormat.A4Format, FluentPDF.Enum.PaperSize.A4, 60, () => IoC.Get<PdfShellInformationTable>().CreateWeightInformation(new Point2D(0, 0)));
            Assert.Contains(shells, t => t.Text == storey);
        }

        /// <summary>
        /// The anchorage table of the paged format, as the report's elevations print it: wall W3
        /// beside W1 in its plane, and 20 sloping trusses from W1 into W3, each with 12 kN of
        /// tension in the combination, so that each anchorage's load takes two rows (its x and y
        /// parts). Their 40 rows do not fit on one page: the table breaks before an anchorage whose
        /// rows no longer fit, each page of it has the header and the storey's cell, and every
        /// truss's name stands in the element column.
        /// </summary>
        [Fact]
        public void TwoRowAnchoragesBreakThePagedTableWhereTheirRowsNoLongerFitAndKeepTheirColumns()
        {
            var bars = new StringBuilder("<slab guid=\"" + Guid.NewGuid() + "\" name=\"W3\" type=\"wall\"><slab_part guid=\"" + Guid.NewGuid() + "\" name=\"W3.1\" complex_material=\"f0000000-0000-4000-8000-000000000001\" alignment=\"center\"><contour>" +
                "<edge type=\"line\"><point x=\"6\" y=\"0\" z=\"0\" /><point x=\"12\" y=\"0\" z=\"0\" /></edge><edge type=\"line\"><point x=\"12\" y=\"0\" z=\"0\" /><point x=\"12\" y=\"0\" z=\"3\" /></edge>" +
                "<edge type=\"line\"><point x=\"12\" y=\"0\" z=\"3\" /><point x=\"6\" y=\"0\" z=\"3\" /></edge><edge type=\"line\"><point x=\"6\" y=\"0\" z=\"3\" /><point x=\"6\" y=\"0\" z=\"0\" /></edge>" +
                "</contour><thickness x=\"0\" y=\"0\" z=\"0\" val=\"0.2\" /></slab_part></slab>");
            for (int i = 1; i <= 20; i++)
            {
                string z = (i / 10.0).ToString(CultureInfo.InvariantCulture), z2 = (i / 10.0 + 0.5).ToString(CultureInfo.InvariantCulture);
                bars.Append("<bar guid=\"" + Guid.NewGuid() + "\" name=\"T" + i + "\" type=\"truss\"><bar_part guid=\"" + Guid.NewGuid() + "\" name=\"T" + i + ".1\" complex_material=\"f0000000-0000-4000-8000-000000000001\" complex_section=\"e0000000-0000-4000-8000-000000000001\">" +
                    "<curve type=\"line\"><point x=\"5\" y=\"0\" z=\"" + z + "\" /><point x=\"7\" y=\"0\" z=\"" + z2 + "\" /></curve><local-y x=\"0\" y=\"1\" z=\"0\" /></bar_part>" +
                    "<truss_behaviour><compression><fixed_neg_capacity /></compression><tension><fixed_neg_capacity /></tension></truss_behaviour></bar>");
            }

            IUnitOfWork unitOfWork = ImportModel(model => model.Replace("<loads>", bars + "<loads>"));
            var uls = unitOfWork.LoadCombinationRepository.GetAll().Single();
            uls.Active = true;
            // The trusses' axial forces, where the results import puts the bars' results.
            unitOfWork.BarResultRepository.AddRange(unitOfWork.ElementRepository.GetAll().Where(x => x.Name.StartsWith("T")).Select(x => (IFEMResult)new FEMResult
            {
                ElementGuid = x.Guid,
                LoadCombinationGuid = uls.Guid,
                LineResults = { new LineResult { Force = new Force(12, 0, 0) } },
            }).ToList());
            var settings = unitOfWork.PrintSettingsRepository;
            var before = settings.GetAllPrintSettings();
            settings.SetPrintFormat(PrintFormat.A4Format);
            settings.SetPrintElevations(true);
            string folder = NewPrintFolder();
            IoC.Get<IPrinter>().PrintFile();
            settings.SetAllPrintSettings(before, false);

            var reader = new PdfReader(Pdfs(folder).Single());
            int page = Enumerable.Range(1, reader.NumberOfPages).First(p => PdfText.Page(reader, p).Contains("Truss connections"));
            var names = new List<string>();
            for (; names.Count < 20 && page <= reader.NumberOfPages; page++)
            {
                var texts = PdfText.Texts(reader, page);
                Assert.Contains(unitOfWork.StoreyRepository.GetAll().Single().Name, texts.Select(t => t.Text));
                float elementColumn = Assert.Single(texts, t => t.Text == "Element").X;
                var rows = texts.Where(t => Regex.IsMatch(t.Text, @"^T\d+$")).ToList();
                Assert.All(rows, t => Assert.Equal((t.Text, elementColumn), (t.Text, t.X)));
                names.AddRange(rows.Select(t => t.Text));
            }

            Assert.Equal(Enumerable.Range(1, 20).Select(i => "T" + i), names);
        }

        /// <summary>
        /// The line-load table in the paged format, which never breaks it, started low on the
        /// page, where fewer rows fit than the storey has: the storey's cell spans all its rows,
        /// so every row's load stays in its column as the table runs on to the next page. Its
        /// rows are W1's one line load in its plane, 5 kN/m down at 2 m height (6,75 kN/m in the
        /// combination), as the table takes the plane's loads, listed 20 times.
        /// </summary>
        [Fact]
        public void TheLineLoadTableOfAFormatThatDoesNotBreakItKeepsEachRowInItsColumnsPastThePage()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModel(model => model.Replace("<load_case ", "<line_load load_case=\"10000000-0000-4000-8000-000000000001\" guid=\"" + Guid.NewGuid() + "\" load_type=\"force\" load_dir=\"constant\" load_projection=\"false\">" +
                "<edge><point x=\"1\" y=\"0\" z=\"2\" /><point x=\"5\" y=\"0\" z=\"2\" /><normal x=\"0\" y=\"-1\" z=\"0\" /></edge><direction x=\"0\" y=\"0\" z=\"-1\" /><normal x=\"0\" y=\"-1\" z=\"0\" />" +
                "<load x=\"1\" y=\"0\" z=\"2\" val=\"5\" /><load x=\"5\" y=\"0\" z=\"2\" val=\"5\" /></line_load><load_case "));
            // As the elevation of W1's plane selects its loads.
            var selector = IoC.Get<IBuildingSelector>();
            selector.Clear().Location.Set.Plane(unitOfWork.ElementRepository.GetAll().Single(x => x.Name == "W1").GetPlane()).SetLocation();
            selector.Loads.Set.LoadCombination(unitOfWork.LoadCombinationRepository.GetAll().Single().Guid);
            var load = selector.Loads.Get.LineLoadsNormalToAxis().Single();

            // 87 mm above the bottom margin: fewer rows fit than the 20.
            var values = PrintTable(PrintFormat.A4Format, FluentPDF.Enum.PaperSize.A4, 87, () => IoC.Get<PdfLineLoadTable>().Create(Enumerable.Repeat(load, 20), ForceType.ForceY, new Point2D(0, 0), false))
                .Where(t => t.Text == "6,75").ToList();
            Assert.All(values, t => Assert.Equal(values[0].X, t.X));
            Assert.Equal(20, values.Count);
        }

        /// <summary>
        /// The model, changed by edit if given, imported as the import does, then the 3D view's
        /// preview picture that the front page waits for.
        /// </summary>
        private static IUnitOfWork ImportModel(Func<string, string> edit = null)
        {
            IUnitOfWork unitOfWork = edit == null ? AppKernel.ImportModel(AppKernel.Model) : AppKernel.ImportModel(edit);

            // A plain path: GDI+ saves the picture natively, past MONO_IOMAP's mapping of "\\".
            IoC.Get<IFileLocations>().EyeshotDirectory = Path.Combine(AppKernel.SetUp(), "Eyeshot");
            // As the import does where it refreshes the page; the viewer page is never created.
            var eyeshot = IoC.Get<EyeshotVM>();
            eyeshot.Initialize();
            // Its worker builds the model and hands it to the viewport through WPF's dispatcher,
            // which Mono lacks, so that work fails here; the worker's last step is taken here.
            var worker = (ModelBuilderWorker)typeof(EyeshotVM).GetField("modelBuilderWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(eyeshot);
            worker.SavePreviewPicture(eyeshot.Viewport.ImpactViewport);
            return unitOfWork;
        }

        /// <summary>
        /// Prints a table in the format on a new page, A3 landscape or A4 portrait as the report
        /// gives them, started heightAboveMargin mm above the bottom margin, and returns the texts of
        /// all pages.
        /// </summary>
        private static List<(string Text, float X, float Y)> PrintTable(PrintFormat format, FluentPDF.Enum.PaperSize paper, double heightAboveMargin, Action create)
        {
            var settings = IoC.Get<IUnitOfWork>().PrintSettingsRepository;
            var before = settings.GetPrintFormat();
            settings.SetPrintFormat(format);
            string path = Path.Combine(NewPrintFolder(), "table.pdf");
            var pdfBuilder = IoC.Get<IPdfBuilder>();
            var page = pdfBuilder.Path(path).Add.Page().NewPage(paper);
            if (paper == FluentPDF.Enum.PaperSize.A3)
                page.IsLandScape();
            else
                page.IsPortrait();
            pdfBuilder.Set.CursorPositionPage(0, pdfBuilder.Document.GetBottomMargin() / 72 * 25.4 + heightAboveMargin);
            create();
            pdfBuilder.Close();
            settings.SetPrintFormat(before);

            var reader = new PdfReader(path);
            return Enumerable.Range(1, reader.NumberOfPages).SelectMany(number => PdfText.Texts(reader, number)).ToList();
        }

        private static string NewPrintFolder()
        {
            var fileLocations = IoC.Get<IFileLocations>();
            fileLocations.TempDirectory = Path.Combine(AppKernel.SetUp(), "Print" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(fileLocations.TempDirectory);
            return fileLocations.TempDirectory;
        }

        /// <summary>
        /// Prints into the folder (the printer names the file "folder\guid.pdf": with MONO_IOMAP
        /// inside the folder, without it beside it) and returns the report's text.
        /// </summary>
        private static string Print(string folder)
        {
            IoC.Get<IPrinter>().PrintFile();
            return PdfText.Read(Pdfs(folder).Single());
        }

        private static string[] Pdfs(string folder)
        {
            string[] inside = Directory.GetFiles(folder, "*.pdf");
            return inside.Any() ? inside : Directory.GetFiles(Path.GetDirectoryName(folder), Path.GetFileName(folder) + "\\*.pdf");
        }
    }
}
