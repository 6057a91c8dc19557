using System;
using System.Linq;
using ClosedXML.Excel;
using Common.InversionOfControl.Base;
using Domain.Services.Element;
using Domain.Services.Excel;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// Export to Excel (job 7) and to StruXML (job 8) of the example model. ExportViewModel checks
    /// the licence, which refuses here, and then asks for the file through a WPF save dialog; so
    /// each export starts one step further in, with the call that the view model makes on the
    /// chosen path.
    /// </summary>
    [Collection("Kernel")]
    public class ExportTests
    {
        [Fact]
        public void TheGeometryWorkbookHoldsEachElementsSize()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModel(AppKernel.Model);
            string file = AppKernel.NewPath(".xlsx");

            IoC.Get<IExcelBuilder>().SetFilePath(file).BuildExcelGeometry(unitOfWork.ElementRepository.GetAllGuids());

            using (var workbook = new XLWorkbook(file))
            {
                // Guid, name, type, width, height, area.
                var shells = workbook.Worksheet("Shell elements").Table(0).DataRange.Rows()
                    .ToDictionary(x => x.Cell(2).GetString(), x => new[] { x.Cell(4).GetDouble(), x.Cell(5).GetDouble(), x.Cell(6).GetDouble() });
                Assert.Equal(new[] { 6d, 3, 18 }, shells["W1"]);
                Assert.Equal(new[] { 4d, 3, 12 }, shells["W2"]);
                Assert.Equal(new[] { 6d, 4, 24 }, shells["S1"]);
                Assert.Empty(workbook.Worksheet("Holes").CellsUsed());
                // Guid, name, type, length, material, start and end section.
                var column = workbook.Worksheet("Beams and Columns").Table(0).DataRange.Rows().Single();
                Assert.Equal(new[] { "C1", "Column", "3", "Concrete, C30/37", "Rectangle, 300x300", "Rectangle, 300x300" },
                    Enumerable.Range(2, 6).Select(x => column.Cell(x).GetFormattedString()));
            }
        }

        /// <summary>
        /// By hand, from the results that ResultsImportTests imports: W1's top edge carries -60 kN
        /// (a line load over 6 m), W2's -8 kN/m over 4 m, both in ULS. The utilisation is the
        /// larger end value over the design value; the "Maximum" of a load that is negative
        /// everywhere is 0.
        /// </summary>
        [Fact]
        public void TheResultsWorkbookHoldsEachElementsResults()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModelWithResults();
            string file = AppKernel.NewPath(".xlsx");

            IoC.Get<IExcelBuilder>().SetFilePath(file).BuildExcelResults(unitOfWork.ElementRepository.GetAllGuids());

            using (var workbook = new XLWorkbook(file))
            {
                Assert.Equal(new[] { "Shell elements", "Max", "Beams and Columns" }, workbook.Worksheets.Select(x => x.Name));
                // Name, line index, edge connection, combination guid, name and type, force type,
                // q1, q2, x1, y1, z1, x2, y2, z2, qRd, u.
                var lines = workbook.Worksheet("Shell elements").Table(0).DataRange.Rows().ToDictionary(x => x.Cell(2).GetString());
                Assert.Equal(new[] { "W1", "W2" }, lines.Keys);
                IXLRangeRow w1 = lines["W1"];
                Assert.Equal(new[] { "0", "EC1", "ULS", "Fy" }, new[] { 3, 4, 6, 8 }.Select(x => w1.Cell(x).GetFormattedString()));
                Assert.Equal(-60, (w1.Cell(9).GetDouble() + w1.Cell(10).GetDouble()) / 2 * 6, 6);
                Assert.Equal(new[] { 6d, 0, 3, 0, 0, 3 }, Enumerable.Range(11, 6).Select(x => w1.Cell(x).GetDouble()));
                double largerEnd = Math.Max(Math.Abs(w1.Cell(9).GetDouble()), Math.Abs(w1.Cell(10).GetDouble()));
                Assert.Equal(Math.Round(largerEnd / w1.Cell(17).GetDouble(), 3), w1.Cell(18).GetDouble());
                Assert.Equal(new[] { -8d, -8 }, new[] { 9, 10 }.Select(x => lines["W2"].Cell(x).GetDouble()));

                // 6 force types, 3 extrema, resultant and distribution, for the one edge of each wall.
                var maximum = workbook.Worksheet("Max").Table(0).DataRange.Rows().ToList();
                Assert.Equal(2 * 36, maximum.Count);
                double Max(string wall, string extremum, string type) => maximum.Single(x => x.Cell(2).GetString() == wall &&
                    x.Cell(5).GetString() == extremum && x.Cell(6).GetString() == type && x.Cell(7).GetString() == "Y").Cell(8).GetDouble();
                Assert.Equal(-60, Max("W1", "Minimum", "Resultant force"));
                Assert.Equal(0, Max("W1", "Maximum", "Resultant force"));
                Assert.Equal(-8, Max("W2", "Minimum", "Line distribution force"));

                // Guid, name, combination, x, N, Ty', Tz', Mt, My', Mz'.
                var column = workbook.Worksheet("Beams and Columns").RangeUsed().Rows().Skip(1).ToList();
                Assert.All(column, x => Assert.Equal(new[] { "C1", "ULS" }, new[] { 2, 3 }.Select(c => x.Cell(c).GetString())));
                Assert.Equal(-40, column.Min(x => x.Cell(5).GetDouble()));
                Assert.Equal(3, column.Max(x => x.Cell(4).GetDouble()));
            }
        }

        /// <summary>
        /// The export of the shells is offered for a plastic optimised model, which holds walls
        /// only: it lays the walls out side by side and orders them by the number after the last
        /// '.' of their names, as FEM-Design names them. So the example model's walls are named
        /// that way here, and they are the selection (All() would take its floor slab too).
        /// </summary>
        [Fact]
        public void AnExportedStruXmlLoadsBackWithTheModelsWalls()
        {
            AppKernel.ImportModel(model => model.Replace("name=\"W1\"", "name=\"W.1\"").Replace("name=\"W2\"", "name=\"W.2\""));
            var walls = IoC.Get<IElementJoinedMarkService>().GetWallElements().Select(x => x.Element.Guid).ToList();
            string file = AppKernel.NewPath(".struxml");

            IoC.Get<IStruXMLConverter>().SetPath(file).ShellsEdgeConnectionsResult().ElementGuidSelection(walls);

            Database loaded = Database.Load(file);
            Assert.Equal(new[] { "W.1", "W.2" }, loaded.Entities.Slab.Select(x => x.Name));
            Assert.All(loaded.Entities.Slab, x => Assert.Equal(Slabtype.Wall, x.Type));
            Assert.Equal(walls.Select(x => x.ToString()), loaded.Entities.Slab.Select(x => x.Slab_part[0].Guid));
            Slab_part_type w1 = loaded.Entities.Slab[0].Slab_part[0];
            Assert.Equal(0.2, w1.Thickness[0].Val);
            Assert.Equal(new[] { 6d, 3, 6, 3 }, w1.Contour[0].Edge.Select(x => Math.Round(Distance(x.Point[0], x.Point[1]), 6)));
            Material_type material = loaded.Materials.Material.Single(x => x.Guid == w1.Complex_material);
            Assert.Equal("C30/37", material.Name);
            Assert.Equal(3.5, ((Material_typeConcrete)material.Item).Epscu2);
            Assert.Equal(new[] { "Dead load", "Live load" }, loaded.Entities.Loads.Load_case.Select(x => x.Name));
            Assert.Equal("Floor 1", loaded.Entities.Storeys.Single().Name);
            Assert.Equal(2, loaded.Entities.Axes.Count);
        }

        /// <summary>
        /// The export of the reactions, the option ExportViewModel starts with: each calculated
        /// combination gets a load case that carries the supports' reactions as loads, reversed,
        /// with factor 1. The reactions are those that ResultsImportTests imports: P1 40 kN up,
        /// L1 30 kN/m and L2 28 kN/m.
        /// </summary>
        [Fact]
        public void TheReactionsExportTurnsTheSupportReactionsIntoLoadsOfEachCombination()
        {
            AppKernel.ImportModelWithResults();
            string file = AppKernel.NewPath(".struxml");

            IoC.Get<IStruXMLConverter>().SetPath(file).Reactions().AllReactions();

            DatabaseEntitiesLoads loads = Database.Load(file).Entities.Loads;
            Load_combination_type combination = loads.Load_combination.Single();
            Assert.Equal(("ULS", Loadcombtype.Fundamental_ULS), (combination.Name, combination.Type));
            Load_case_type reactions = loads.Load_case.Single(x => x.Name == "Reactions - ULS");
            Assert.Equal(new[] { ("10000000-0000-4000-8000-000000000001", 1.35), ("10000000-0000-4000-8000-000000000002", 1.5), (reactions.Guid, 1) },
                combination.Load_case.Select(x => (x.Guid, x.Gamma)));
            Point_load_type p1 = loads.Point_load.Single();
            Assert.Equal(("P1", reactions.Guid, 40d, -1d), (p1.Comment, p1.Load_case, p1.Load.Val, p1.Direction.Z));
            Assert.Equal(new[] { ("L1", 30d), ("L2", 28d) }, loads.Line_load.Select(x => (x.Comment, Math.Abs(x.Load[0].Val))));
            Assert.All(loads.Line_load, x => Assert.Equal(reactions.Guid, x.Load_case));
        }

        private static double Distance(Point_type_3d a, Point_type_3d b) =>
            Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2) + Math.Pow(a.Z - b.Z, 2));
    }
}
