using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Common.InversionOfControl.Base;
using Domain.Converter;
using Domain.File.IO;
using Domain.Services.Excel;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// ExportViewModel.ExportExcel and ExportStruXML check the licence, which refuses here, and then
    /// ask for the file through a WPF save dialog; so each export starts one step further in, with
    /// the call that the view model makes on the chosen path.
    /// </summary>
    [Collection("Kernel")]
    public class ExportTests
    {
        private static readonly string Model = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "model", "Model.struxml");

        private static IUnitOfWork ImportModel()
        {
            AppKernel.SetUp();
            var unitOfWork = IoC.Get<IUnitOfWork>();
            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(Model));
            unitOfWork.ImportData(IoC.Get<IConvertStruXML>().Convert());
            return unitOfWork;
        }

        private static string NewFile(string extension) =>
            Path.Combine(AppKernel.SetUp(), Guid.NewGuid() + extension);

        [Fact]
        public void TheGeometryWorkbookHoldsEachElementsSize()
        {
            IUnitOfWork unitOfWork = ImportModel();
            string file = NewFile(".xlsx");

            IoC.Get<IExcelBuilder>().SetFilePath(file).BuildExcelGeometry(unitOfWork.ElementRepository.GetAllGuids());

            using (var workbook = new XLWorkbook(file))
            {
                var shells = workbook.Worksheet("Shell elements").Table(0).DataRange.Rows()
                    .ToDictionary(x => x.Cell(2).GetString(), x => new[] { x.Cell(4).GetDouble(), x.Cell(5).GetDouble(), x.Cell(6).GetDouble() });
                Assert.Equal(new[] { 6d, 3, 18 }, shells["W1"]);
                Assert.Equal(new[] { 4d, 3, 12 }, shells["W2"]);
                Assert.Equal(new[] { 6d, 4, 24 }, shells["S1"]);
                var column = workbook.Worksheet(3).Table(0).DataRange.Rows().Single();
                Assert.Equal("C1", column.Cell(2).GetString());
                Assert.Equal(3, column.Cell(4).GetDouble());
            }
        }

        [Fact]
        public void AnExportedStruXmlLoadsBackWithTheModelsWalls()
        {
            ImportModel();
            string file = NewFile(".struxml");

            IoC.Get<IStruXMLConverter>().SetPath(file).ShellsEdgeConnectionsResult().All();

            Database loaded = Database.Load(file);
            Assert.Equal(new[] { "W1", "W2" }, loaded.Entities.Slab.Select(x => x.Name).OrderBy(x => x));
        }
    }
}
