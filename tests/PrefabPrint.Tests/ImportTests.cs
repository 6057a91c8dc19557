/*
 * Tests for how models get into the program. They cover joining point loads, reading the example
 * StruXML model into the unit of work, a complex section shared by two bars, a save-and-reopen
 * round trip, reporting a file that is not StruXML, and picking up a finished FEM-Design
 * calculation from the temporary folder. Every test works on the one kernel that AppKernel sets up
 * and IoC hands out, so the unit of work and the file locations are shared between tests. Imports
 * through IImport finish on their own time, so the tests poll the repositories or the log with
 * SpinWait instead of checking right after the call.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Language.FEMDesignWatcher;
using Domain.UnitOfWork;
using PrefabPrint.FileWatch;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// xUnit runs test classes in the same collection one after another, never in parallel, so
    /// tests that share the IoC kernel and its unit of work do not interleave.
    /// </summary>
    [Collection("Kernel")]
    public class ImportTests
    {
        [Fact]
        public void PointLoadsPointingTheSameWayAreAddedWhateverTheLengthOfTheirDirection()
        {
            // Called only for the kernel state it prepares; the folder it returns is not needed
            // here.
            AppKernel.SetUp();
            // Directions are read from the file as given, so one load may point down with
            // (0, 0, -1) and another with (0, 0, -2): both push down, 5 + 3 = 8.
            var element = Guid.NewGuid();
            // Both loads sit on the same element at the same placement and differ only in the
            // length of their direction and in their value.
            var loads = new[]
            {
                new Domain.Models.Dimension.Loads.PointLoad.PointLoad { LoadType = LoadType.Force, AssignedToElementGuid = element,
                    Placement = new Common.Geometry.Point3D(1, 2, 0), Direction = new Common.Geometry.Point3D(0, 0, -1), Value = 5 },
                new Domain.Models.Dimension.Loads.PointLoad.PointLoad { LoadType = LoadType.Force, AssignedToElementGuid = element,
                    Placement = new Common.Geometry.Point3D(1, 2, 0), Direction = new Common.Geometry.Point3D(0, 0, -2), Value = 3 }
            };

            // Single also checks that Join merges the two into one load; if the different
            // direction lengths kept them apart, it would throw.
            var joined = IoC.Get<PrefabPrint.Services.Loads.Join.JoinPointLoads>().Join(loads).Single();

            // Compared to six decimal places, so a floating-point result such as 7.9999999 still
            // passes.
            Assert.Equal(8, joined.Value, 6);
        }

        [Fact]
        public void AStruXmlModelBecomesTheUnitOfWork()
        {
            IUnitOfWork unitOfWork = AppKernel.ReadModel(AppKernel.Model);

            // A sequence comparison, so a second storey or a different name fails the check.
            Assert.Equal(new[] { "Floor 1" }, unitOfWork.StoreyRepository.GetAll().Select(x => x.Name));
            Assert.Equal(3, unitOfWork.StoreyRepository.GetAll().Single().Height);
            Assert.Equal(2, unitOfWork.GridLineRepository.GetAll().Count());
            var slabs = unitOfWork.SlabRepository.GetAll().ToList();
            // Sorted by name so that the order the repository returns slabs in does not matter.
            Assert.Equal(new[] { "S1", "W1", "W2" }, slabs.Select(x => x.Name).OrderBy(x => x));
            Assert.Equal(2, slabs.Count(x => x.Type == ElementType.Wall));
            // Of the three slabs, the one plate must carry the 0.22 thickness; Single fails if
            // there are two plates.
            Assert.Equal(0.22, slabs.Single(x => x.Type == ElementType.Plate).Thickness);
            var column = unitOfWork.BarRepository.GetAll().Single();
            Assert.Equal(ElementType.Column, column.Type);
            // A non-empty section id shows that the column's section reference was resolved on
            // import.
            Assert.NotEqual(Guid.Empty, column.StartSection);
            // Passes if any material has both this name and the concrete type.
            Assert.Contains(unitOfWork.MaterialRepository.GetAll(), x => x.Name == "C30/37" && x.MaterialType == MaterialType.Concrete);
            Assert.Equal(2, unitOfWork.LoadCaseRepository.GetAll().Count());
            // The format's own load case and combination types read beside the older names the
            // converters also hold.
            var deadLoad = unitOfWork.LoadCaseRepository.GetAll().Single(x => x.SelfWeight);
            // Name and duration are compared as one tuple, so a failure shows both values
            // together.
            Assert.Equal(("Dead load", DurationClass.Permanent), (deadLoad.Name, deadLoad.DurationClass));
            var combination = unitOfWork.LoadCombinationRepository.GetAll().Single();
            Assert.Equal(("ULS", DataStructureDimension.Enums.LoadCombinationType.Ultimate), (combination.Name, combination.LoadCombinationType));
            // The coefficients are sorted, so the order of the combination's entries does not
            // matter.
            Assert.Equal(new[] { 1.35, 1.5 }, unitOfWork.LoadCombinationLoadCaseRepository.GetAll().Select(x => x.Coefficient).OrderBy(x => x));
            Assert.Single(unitOfWork.PointLoadRepository.GetAll());
            Assert.Single(unitOfWork.LineLoadRepository.GetAll());
            Assert.Equal(2, unitOfWork.LineSupportRepository.GetAll().Count());
            Assert.Single(unitOfWork.PointSupportRepository.GetAll());
            Assert.Single(unitOfWork.PointConnectionRepository.GetAll());
            Assert.NotEmpty(unitOfWork.EdgeConnectionRepository.GetAll());
            // The project id is read from the file; the calculation watcher test writes the same
            // value into its Finished.txt.
            Assert.Equal(new Guid("a1c3e5f7-0000-4000-8000-000000000001"), unitOfWork.OtherProjectInformationRepository.GetGuid());
        }

        [Fact]
        public void TwoBarsSharingOneComplexSectionAreBothImportedWithThatSection()
        {
            // C1 and a second column C2 both take one complex section, the 300 x 300 section at
            // either end.
            const string complexSection = "e0000000-0000-4000-8000-000000000002";
            // Each Replace needs the model text to match exactly, including the four-space indent
            // and the "\n" line end. The C2 bar is inserted after every matching closing tag, so
            // the model must hold exactly one for the names to read C1, C2.
            IUnitOfWork unitOfWork = AppKernel.ImportModel(model => model
                .Replace("complex_section=\"e0000000-0000-4000-8000-000000000001\"", $"complex_section=\"{complexSection}\"")
                .Replace("    </bar>\n", "    </bar>\n" +
                    "    <bar guid=\"b0000000-0000-4000-8000-000000000003\" last_change=\"2024-01-01T00:00:00\" action=\"create\" name=\"C2\" type=\"column\">\n" +
                    $"      <bar_part guid=\"b0000000-0000-4000-8000-000000000004\" last_change=\"2024-01-01T00:00:00\" action=\"create\" name=\"C2.1\" complex_material=\"f0000000-0000-4000-8000-000000000001\" complex_section=\"{complexSection}\">\n" +
                    "        <curve type=\"line\"><point x=\"3\" y=\"4\" z=\"0\" /><point x=\"3\" y=\"4\" z=\"3\" /></curve>\n" +
                    "        <local-y x=\"0\" y=\"1\" z=\"0\" />\n" +
                    "      </bar_part>\n" +
                    "    </bar>\n")
                .Replace("  </sections>", $"    <complex_section guid=\"{complexSection}\" last_change=\"2024-01-01T00:00:00\" action=\"create\">\n" +
                    "      <section pos=\"0\" guid=\"e0000000-0000-4000-8000-000000000001\" />\n" +
                    "      <section pos=\"1\" guid=\"e0000000-0000-4000-8000-000000000001\" />\n" +
                    "    </complex_section>\n" +
                    "  </sections>"));

            // Ordered by name so that index 0 is C1 and index 1 is C2.
            var columns = unitOfWork.BarRepository.GetAll().OrderBy(x => x.Name).ToList();
            Assert.Equal(new[] { "C1", "C2" }, columns.Select(x => x.Name));
            // A resolved section on C1 must also be the one C2 gets, at both ends.
            Assert.NotEqual(Guid.Empty, columns[0].StartSection);
            Assert.Equal(columns[0].StartSection, columns[1].StartSection);
            Assert.Equal(columns[0].EndSection, columns[1].EndSection);
        }

        /// <summary>
        /// The main window's Save writes the open project (here a .pfp, as after Save As) through
        /// IExport; opening it again goes through IImport, as from the command line.
        /// </summary>
        [Fact]
        public void ASavedProjectOpensAgainWithTheSameElements()
        {
            // A snapshot of the imported elements, taken before the save, to compare against after
            // reopening.
            IUnitOfWork unitOfWork = AppKernel.ImportModel(AppKernel.Model);
            string elements = Elements(unitOfWork);
            var fileLocations = IoC.Get<IDefaultFileLocations>();
            // SetUp returns the test folder; the project file is written there.
            fileLocations.FilePath = Path.Combine(AppKernel.SetUp(), "Project.pfp");

            Assert.True(IoC.Get<IExport>().ExportFile(fileLocations.FilePath));
            // The repositories are emptied and then checked to be empty, so a later match can only
            // come from the reopened file.
            unitOfWork.Reset();
            Assert.Empty(unitOfWork.ElementRepository.GetAll());
            // The return value is not checked; the reopened elements are polled for below.
            IoC.Get<IImport>().ImportFile(fileLocations.FilePath);

            // Polls for up to 20 seconds; on failure the message shows the elements as they stood
            // then.
            Assert.True(SpinWait.SpinUntil(() => Elements(unitOfWork) == elements, 20000), Elements(unitOfWork));
        }

        /// <summary>
        /// Joins the names from several repositories into one sorted, comma-separated string, with
        /// slabs and bars suffixed by their type. Sorting makes the string independent of
        /// repository order, and duplicates are kept, so a changed count also shows.
        /// </summary>
        private static string Elements(IUnitOfWork unitOfWork)
        {
            return string.Join(", ", unitOfWork.ElementRepository.GetAll().Select(x => x.Name)
                .Concat(unitOfWork.SlabRepository.GetAll().Select(x => x.Name + " " + x.Type))
                .Concat(unitOfWork.BarRepository.GetAll().Select(x => x.Name + " " + x.Type))
                .Concat(unitOfWork.StoreyRepository.GetAll().Select(x => x.Name))
                .Concat(unitOfWork.LoadCombinationRepository.GetAll().Select(x => x.Name))
                .Concat(unitOfWork.LoadCaseRepository.GetAll().Select(x => x.Name))
                .OrderBy(x => x));
        }

        [Fact]
        public void AFileThatIsNotStruXmlIsReportedNotThrown()
        {
            string folder = AppKernel.SetUp();
            string file = Path.Combine(folder, "NotAModel.struxml");
            // Well-formed XML whose root is in another namespace, so it parses as XML but is not a
            // StruXML model.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><project xmlns=\"urn:other\" />");

            // Any exception here fails the test; the error must reach the log instead.
            IoC.Get<IImport>().ImportFile(file);

            Assert.True(SpinWait.SpinUntil(() => AppKernel.Log().Contains("Error loading StruXML"), 20000));
        }

        [Fact]
        public void AFinishedCalculationIsImportedFromTheTemporaryPrefabFolder()
        {
            AppKernel.SetUp();
            var fileLocations = IoC.Get<IFileLocations>();
            var import = new RecordingImport();
            // Built by hand with RecordingImport, so the import the watcher starts is recorded
            // rather than carried out.
            var watch = new WatchFEMDesignCalculation(IoC.Get<IUnitOfWork>(), import, fileLocations, new DefaultLanguage(), new FEMDesignWatcherLanguage());

            using (FileSystemWatcher watcher = watch.SetFEMDesignCalculationWatch())
            {
                // The watcher must watch the temporary folder for Finished.txt only, and be
                // switched on when it is handed back.
                Assert.Equal(fileLocations.TempDirectory, watcher.Path);
                Assert.Equal("Finished.txt", watcher.Filter);
                Assert.True(watcher.EnableRaisingEvents);
                // The watcher asks the user through WPF before it imports, which Mono lacks, so it
                // stops here and the import after the user's yes runs below.
                watcher.EnableRaisingEvents = false;
            }

            // Built with a backslash, in the same form the expected Calculation.struxml path below
            // uses.
            string finished = fileLocations.TempDirectory + "\\Finished.txt";
            File.WriteAllText(finished, "a1c3e5f7-0000-4000-8000-000000000001");
            // The private ImportFile is the step that follows the user's yes. Reflection reaches
            // it, and any exception it throws arrives wrapped in a TargetInvocationException.
            typeof(WatchFEMDesignCalculation).GetMethod("ImportFile", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(watch, new object[] { finished });

            // The step must hand IImport the Calculation.struxml file from the same folder.
            Assert.Equal(fileLocations.TempDirectory + "\\Calculation.struxml", import.FilePath);
            // Finished.txt is removed by the step.
            Assert.False(File.Exists(finished));
        }

        /// <summary>
        /// Keeps the last path it was given and reports success without reading any file.
        /// </summary>
        private class RecordingImport : IImport
        {
            public string FilePath { get; private set; }

            public bool ImportFile(string filePath)
            {
                FilePath = filePath;
                return true;
            }
        }
    }
}
