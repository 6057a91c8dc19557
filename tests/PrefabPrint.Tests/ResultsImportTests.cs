using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Domain.Converter.Results;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FEMResult;
using PrefabPrint.Dialogs.ElementImport;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// Import of analysis results (job 3): FEM-Design's binary result files for the example model
    /// become FEM results and design results for each element, as Import.StruXMLFileFormat and
    /// Import.ImportResults run them for the Calculation.struxml of the temporary folder.
    /// </summary>
    [Collection("Kernel")]
    public class ResultsImportTests
    {
        private static readonly Guid C1 = new Guid("b0000000-0000-4000-8000-000000000002");
        internal static readonly Guid W1 = new Guid("50000000-0000-4000-8000-000000000002");
        internal static readonly Guid W2 = new Guid("50000000-0000-4000-8000-000000000004");
        private static readonly Guid P1 = new Guid("30000000-0000-4000-8000-000000000001");
        private static readonly Guid L1 = new Guid("30000000-0000-4000-8000-000000000002");
        private static readonly Guid L2 = new Guid("30000000-0000-4000-8000-000000000003");
        private static readonly Guid PC1 = new Guid("40000000-0000-4000-8000-000000000001");

        /// <summary>
        /// The calculation's id, which FEM-Design's .141 file names and every result file begins with.
        /// </summary>
        private const string Id = "FD000001";

        /// <summary>
        /// FEM-Design's nodes (file .102), numbered from 1 in this order.
        /// </summary>
        private static readonly double[][] Nodes =
        {
            P(6, 0, 3), P(4.5, 0, 3), P(3, 0, 3), P(1.5, 0, 3), P(0, 0, 3), // 1-5: top of W1
            P(0, 4, 3), P(0, 2, 3),                                         // 6-7: top of W2
            P(0, 0, 0), P(3, 0, 0), P(6, 0, 0), P(0, 2, 0), P(0, 4, 0),     // 8-12: L1, L2
            P(6, 4, 0), P(6, 4, 3), P(6, 4, 3),                             // 13-15: C1, S1 at PC1
        };

        /// <summary>
        /// FEM-Design's elements for the ULS combination: type code (file .105), the guid of the
        /// model object it stands for (file .155: a bar's mark, an edge connection, a support, a
        /// point connection), its nodes (file .104) and its forces Fx, Fy, Fz, Mx, My, Mz, one
        /// record per result point (files .l267, .l272, .l265, .l264, .l271, by type). Shells
        /// carry no results that the import reads; only their count is read (file .101).
        /// </summary>
        private static readonly (int Type, string Guid, int[] Nodes, double[][] Forces)[] Elements =
        {
            (300, "b0000000-0000-4000-8000-000000000001", new[] { 13, 14 }, new[] { F(-40, 2, 0), F(-40, 2, 0) }),
            (55, "ec000000-0000-4000-8000-000000000001", new[] { 1, 2, 3 }, new[] { F(0, -12, 0), F(0, -12, 0), F(0, -12, 0), F(0, 0, 0) }),
            (55, "ec000000-0000-4000-8000-000000000001", new[] { 3, 4, 5 }, new[] { F(0, -8, 0), F(0, -8, 0), F(0, -8, 0), F(0, 0, 0) }),
            (55, "ec000000-0000-4000-8000-000000000002", new[] { 6, 7, 5 }, new[] { F(0, -8, 0), F(0, -8, 0), F(0, -8, 0), F(0, 0, 0) }),
            (50, "30000000-0000-4000-8000-000000000002", new[] { 8, 9, 10 }, new[] { F(0, -30, 0), F(0, -30, 0), F(0, -30, 0), F(0, 0, 0) }),
            (50, "30000000-0000-4000-8000-000000000003", new[] { 8, 11, 12 }, new[] { F(0, -28, 0), F(0, -28, 0), F(0, -28, 0), F(0, 0, 0) }),
            (30, "30000000-0000-4000-8000-000000000001", new[] { 13 }, new[] { F(0, 0, 40) }),
            (35, "40000000-0000-4000-8000-000000000001", new[] { 15, 14 }, new[] { F(0, 0, -40) }),
        };

        private static readonly Dictionary<int, string> ForceFiles = new Dictionary<int, string>
        {
            { 300, "l267" }, { 55, "l272" }, { 50, "l265" }, { 30, "l264" }, { 35, "l271" },
        };

        /// <summary>
        /// By hand, for W1's top edge (6 m, from x = 6 to x = 0): FEM-Design's two line-connection
        /// elements give -12 kN/m on its first 3 m and -8 kN/m on the rest. The design result is
        /// the linear distribution with the same mean and moment about the edge's start: mean
        /// R = -10 kN/m, moment M = (-12 * 3 * 1.5 - 8 * 3 * 4.5) / 6 = -27 kNm/m, so -13 kN/m at
        /// the start (2R - (6M/L - 2R)) and -7 kN/m at the end (6M/L - 2R), 60 kN in all.
        /// </summary>
        [Fact]
        public void ResultFilesBecomeFemAndDesignResultsForEachElement()
        {
            List<IPointLoad> pointLoads = ImportModel(WriteResultFiles());
            var unitOfWork = IoC.Get<IUnitOfWork>();

            IoC.Get<IFEMResults>().GetFEMResults(pointLoads);

            var femResults = unitOfWork.FEMResultRepository.GetAll().ToDictionary(x => x.ElementGuid);
            Assert.Equal(new[] { C1, W1, W2, P1, L1, L2 }.OrderBy(x => x), femResults.Keys.OrderBy(x => x));
            Assert.Equal(new[] { 0, 1.5, 3, 3, 4.5, 6 }, femResults[W1].LineResults.Select(x => Math.Round(x.Placement, 6)));
            Assert.Equal(new[] { -12, -12, -12, -8, -8, -8.0 }, femResults[W1].LineResults.Select(x => x.Force.Y));
            // The reader turns the Y and Z of bar forces.
            Assert.All(femResults[C1].LineResults, x => Assert.Equal((-40, -2, 0.0), (x.Force.X, x.Force.Y, x.Force.Z)));
            Assert.Equal(40, unitOfWork.PointSupportResultRepository.GetAll().Single(x => x.SupportGuid == P1).Force.Z);
            var pointConnection = unitOfWork.BarShellResultRepository.GetAll().Single(x => x.PointConnectionGuid == PC1);
            Assert.Equal(-40, pointConnection.Force.Z);
            Assert.Equal(new[] { C1 }, pointConnection.BarGuids);

            // Import.ImportResults: the column keeps the redistribution at FEM-Design's, so the
            // design results are refreshed on a worker thread, which sets the import dialog's
            // progress to 100 when it is done.
            IoC.Get<IDimensionResults>().RefreshDimensionResults();
            var dialog = IoC.UI.GetProgressDialogViewModel("ImportFile");
            Assert.True(SpinWait.SpinUntil(() => dialog.ProgressValue >= 100, 60000));

            var designResults = unitOfWork.DimensionResultRepository.GetAll().ToDictionary(x => x.ElementGuid);
            Assert.Equal(new[] { W1, W2, L1, L2 }.OrderBy(x => x), designResults.Keys.OrderBy(x => x));
            AssertForceY(designResults[W1], 6, -13, -7);
            Assert.Equal(-60, designResults[W1].GetResultant(ForceType.ForceY), 6);
            AssertForceY(designResults[W2], 4, -8, -8);
            AssertForceY(designResults[L1], 6, -30, -30);
            AssertForceY(designResults[L2], 4, -28, -28);
            Assert.Equal(C1, unitOfWork.BarResultRepository.GetAll().Single().ElementGuid);
        }

        /// <summary>
        /// A cover line load that FEMResults hands to SimplifyCoverLineLoads keeps its values:
        /// here one running diagonally over the slab, whose end lies nearer the slab's origin than
        /// its start.
        /// </summary>
        [Fact]
        public void ADiagonalCoverLineLoadKeepsItsStartAndEndValues()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModel(AppKernel.Model);
            var slab = unitOfWork.ElementRepository.GetAll().Single(x => x.Name == "S1");
            var load = new Domain.Models.Dimension.Loads.LineLoad.LineLoad3D
            {
                Start = new Common.Geometry.Point2D(0, 4).TransformLocalToGlobal(slab.Quaternion, slab.Placement),
                End = new Common.Geometry.Point2D(3, 0.5).TransformLocalToGlobal(slab.Quaternion, slab.Placement),
                StartValue = 1,
                EndValue = 3,
                Direction = new Common.Geometry.Point3D(0, 0, -1),
                LoadType = LoadType.Force,
                AssignedToElementGuid = slab.Guid
            };

            var merged = IoC.Get<PrefabPrint.Converters.FEMDesignResults.ConvertToFEMResults.SimplifyCoverLineLoads>()
                .MergeCoverLineLoads(new[] { load }).Single();

            Assert.Equal(1, merged.StartValue, 6);
            Assert.Equal(3, merged.EndValue, 6);
        }

        /// <summary>
        /// FEMResults shows this message through WPF's dispatcher, which Mono lacks, so the test
        /// starts one step further in, at the reader it calls.
        /// </summary>
        [Fact]
        public void AnUnfinishedCalculationIsReportedAndGivesNoResults()
        {
            string directory = WriteResultFiles();
            File.Delete(Path.Combine(directory, Id + ".l272"));
            ImportModel(directory);

            Assert.Null(IoC.Get<LoadFEMResults>().LoadFEMResultsFiles(out string error));
            Assert.Equal("FEM Design calculation not finished/Error in reading FEM Design result files", error);
        }

        private static void AssertForceY(IDimensionResult result, double length, double start, double end)
        {
            Assert.Equal(0, result.LineIndex);
            ILineDistribution distribution = Assert.Single(result.ForceDistribution.Y);
            Assert.Equal((0, length, start, end), (Math.Round(distribution.x1, 6), Math.Round(distribution.x2, 6), Math.Round(distribution.y1, 6), Math.Round(distribution.y2, 6)));
        }

        /// <summary>
        /// The steps of Import.StruXMLFileFormat, up to the reading of the results, in the import
        /// dialog that Import.ImportFile opens, but the lookup of FEM-Design's folder in its
        /// fdsys.ini (kernel32, which Mono lacks): the test sets it.
        /// Returns the point loads assigned before the loads are assigned again, as Import passes
        /// them on.
        /// </summary>
        internal static List<IPointLoad> ImportModel(string femDesignDirectory)
        {
            IoC.UI.CloseAllDialogs();
            new DialogImportStruXML(IoC.Get<IUnitOfWork>());
            IoC.Get<IFileLocations>().FEMDesignTempDirectory = femDesignDirectory;
            AppKernel.ImportModel(AppKernel.Model, out List<IPointLoad> pointLoads);
            return pointLoads;
        }

        /// <summary>
        /// Writes the result files in the layouts that ReadFEMDesignResultFiles reads into a new
        /// FEM-Design folder, and returns the folder.
        /// </summary>
        internal static string WriteResultFiles()
        {
            string directory = Path.Combine(AppKernel.SetUp(), "FEM-Design", Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, Id + ".141"), "");
            // File .101: counts, of which the import reads these.
            int[] counts = new int[194];
            counts[0] = Nodes.Length;
            counts[2] = Elements.Length;
            counts[9] = 1;      // load combinations
            counts[191] = 1;    // point supports
            counts[160] = 1;    // bars
            counts[177] = 3;    // shells
            counts[190] = 2;    // line supports
            counts[192] = 1;    // point connections
            Write(directory, "101", counts.SelectMany(BitConverter.GetBytes));
            Write(directory, "102", Nodes.SelectMany(x => x).SelectMany(BitConverter.GetBytes));
            // Id, number of nodes, then 38 node slots.
            Write(directory, "104", Elements.SelectMany((x, i) => new[] { i + 1, x.Nodes.Length }.Concat(x.Nodes).Concat(new int[38 - x.Nodes.Length])).SelectMany(BitConverter.GetBytes));
            Write(directory, "105", Elements.SelectMany(x => new[] { x.Type, 0, 0, 0, 0 }).SelectMany(BitConverter.GetBytes));
            Write(directory, "155", string.Join("\n", Elements.Select(x => x.Guid)).Select(x => (byte)x));
            // ULS: type, active, uplift, plastic, cracked, second order, imperfection, nonlinear
            // soil, ground water, construction stage, then ten error codes.
            Write(directory, "128", new[] { 0, 1 }.Concat(new int[18]).SelectMany(BitConverter.GetBytes));
            // Bar displacements: start and end, six values each.
            Write(directory, "l262", new double[12].SelectMany(BitConverter.GetBytes));
            foreach (var file in ForceFiles)
            {
                Write(directory, file.Value, Elements.Where(x => x.Type == file.Key).SelectMany(x => x.Forces).SelectMany(x => x).SelectMany(BitConverter.GetBytes));
            }

            return directory;
        }

        private static double[] P(double x, double y, double z) => new[] { x, y, z };

        private static double[] F(double x, double y, double z) => new[] { x, y, z, 0, 0, 0 };

        private static void Write(string directory, string extension, IEnumerable<byte> bytes)
        {
            File.WriteAllBytes(Path.Combine(directory, Id + "." + extension), bytes.ToArray());
        }
    }
}
