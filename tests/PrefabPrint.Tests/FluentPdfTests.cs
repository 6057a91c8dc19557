using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Settings;
using iTextSharp.text.pdf;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// FluentPDF writes the report through its iText stand-in (iTextSharp underneath); the PDF is
    /// read back with iTextSharp's PdfReader. The class sets %USERPROFILE%, so it runs alone.
    /// </summary>
    [Collection(nameof(FluentPdfTests))]
    public class FluentPdfTests : IDisposable
    {
        private readonly string folder = AppKernel.NewPath();
        private readonly string userProfile = Environment.GetEnvironmentVariable("USERPROFILE");

        public FluentPdfTests()
        {
            Directory.CreateDirectory(folder);
            // Fonts.AddFontsToDocument writes the embedded fonts below %USERPROFILE%\Documents.
            Environment.SetEnvironmentVariable("USERPROFILE", Path.Combine(folder, "home"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("USERPROFILE", userProfile);
            Directory.Delete(folder, true);
        }

        [CollectionDefinition(nameof(FluentPdfTests), DisableParallelization = true)]
        public class Alone
        {
        }

        private sealed class DoNotOpen : IOpenAfterPrintSettings
        {
            public bool OpenPdfAfterClose() => false;
        }

        /// <summary>As the program's printer starts a report: a path, then an A4 portrait page.</summary>
        private IPdfBuilder NewA4(string name)
        {
            IPdfBuilder pdf = new iTextBuilder(new DoNotOpen()).Path(Path.Combine(folder, name));
            pdf.Add.Page().NewPage(PaperSize.A4).IsPortrait();
            return pdf;
        }

        [Fact]
        public void ReportHoldsParagraphTableAndLayerWithToggleButton()
        {
            var pdf = NewA4("report.pdf");
            pdf.Add.Text("Wall W1 utilisation").AddToDocumentHere();
            pdf.Add.Table().AddColumn().Width(40).AddColumn().Width(40).Build()
                .AddCell("Element").Build().AddCell("Utilisation").Build()
                .AddCell("W1").Build().AddCell(0.87).Build()
                .AddToDocumentHere();
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 150).LeftBottom();
            canvas.Layer.Name("Walls").Build();
            canvas.AddShape().MoveTo(0, 0).LineTo(50, 0).LineTo(50, 20).Close().Set().Stroke(Color.Black).AddToLayer("Walls").Build();
            canvas.AddHideLayerButton(new List<string> { "Walls" }).RelativeToCanvas(0, 40).Width(30).Height(13).Description("Walls").Build();
            canvas.Build();
            pdf.Close();

            var reader = new PdfReader(Path.Combine(folder, "report.pdf"));
            var text = PdfText.Page(reader, 1);
            Assert.Contains("Wall W1 utilisation", text);
            Assert.Contains("Element", text);
            Assert.Contains("0,87", text);

            var ocProperties = (PdfDictionary)PdfReader.GetPdfObject(reader.Catalog.Get(PdfName.Ocproperties));
            var layers = ((PdfArray)PdfReader.GetPdfObject(ocProperties.Get(PdfName.Ocgs))).ArrayList
                .Select(o => (PdfDictionary)PdfReader.GetPdfObject(o)).ToList();
            var walls = layers.Single(l => l.GetAsString(PdfName.Name).ToUnicodeString() == "Walls");
            // The button's link toggles the Walls layer.
            var toggledLayers = Annotations(reader, 1)
                .Select(a => (PdfDictionary)PdfReader.GetPdfObject(a.Get(PdfName.A)))
                .Where(a => PdfName.Setocgstate.Equals(a.Get(PdfName.S)))
                .SelectMany(a => ((PdfArray)a.Get(PdfName.State)).ArrayList.Select(PdfReader.GetPdfObject));
            Assert.Contains(walls, toggledLayers);
        }

        [Fact]
        public void TableBreaksOntoNextPageAndBestFitPageTakesSmallestPaper()
        {
            var pdf = NewA4("pages.pdf");
            var table = pdf.Add.Table().AddColumn().Width(40).AddColumn().Width(40).Build();
            for (var row = 0; row < 80; row++)
            {
                table.AddCell("Row " + row).Build().AddCell(row).Build();
            }

            table.AddToDocumentHere();
            // Content 250 x 150 mm is wider than tall: landscape. With the margins it needs
            // 290 x 212 mm, which A4 landscape (297 x 210) misses by its height, so A3 is taken.
            pdf.Add.Page().NewBestFitPage().Width(250).Height(150).SetMaximumPaperSize(PaperSize.A0).AddPage();
            var pageSize = pdf.Get.GetPageSize();
            pdf.Close();

            var reader = new PdfReader(Path.Combine(folder, "pages.pdf"));
            Assert.Equal(3, reader.NumberOfPages);
            Assert.Contains("Row 0\n", PdfText.Page(reader, 1));
            Assert.DoesNotContain("Row 79", PdfText.Page(reader, 1));
            Assert.Contains("Row 79", PdfText.Page(reader, 2));
            Assert.Equal(420 * 72 / 25.4, pageSize.GetX(), 1);
            Assert.Equal(297 * 72 / 25.4, pageSize.GetY(), 1);
            Assert.Equal(420 * 72 / 25.4, reader.GetPageSize(3).Width, 1);
        }

        [Fact]
        public void PaperSizeFromSizesTakesTheSmallestPaperThatHoldsBothSides()
        {
            var pdf = NewA4("paper.pdf");
            // Sides in millimetres, in either order.
            Assert.Equal(PaperSize.A4, pdf.Get.PaperSizeFromSizes(297, 210));
            Assert.Equal(PaperSize.A3, pdf.Get.PaperSizeFromSizes(250, 300));
            pdf.Close();
        }

        [Fact]
        public void ATableInALayerWithAnAutoWidthColumnEndsItsLayer()
        {
            var pdf = NewA4("layered-table.pdf");
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 150).LeftBottom();
            canvas.Layer.Name("Loads").Build();
            canvas.AddShape().MoveTo(0, 0).LineTo(50, 0).Set().Stroke(Color.Black).AddToLayer("Loads").Build();
            canvas.Build();
            // A column of width -1 takes the width of its content.
            pdf.Add.Table().AddToLayer("Loads").AddColumn().Width(-1).AddColumn().Width(40).Build()
                .AddCell("Load").Build().AddCell(2.5).Build()
                .AddToDocumentHere();
            pdf.Add.Text("After the table").AddToDocumentHere();
            pdf.Close();

            // Each layer begun on the page (BDC) is ended (EMC) in the same stream.
            var reader = new PdfReader(Path.Combine(folder, "layered-table.pdf"));
            foreach (var content in Streams(reader))
            {
                var operators = Regex.Matches(Encoding.ASCII.GetString(content), @"\b(BDC|EMC)\b");
                Assert.Equal(operators.Cast<Match>().Count(m => m.Value == "BDC"), operators.Cast<Match>().Count(m => m.Value == "EMC"));
            }
        }

        [Fact]
        public void LeadersInOneNoOverlapGroupAreMovedApart()
        {
            var pdf = NewA4("leaders.pdf");
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 100).LeftBottom();
            foreach (var name in new[] { "First", "Second" })
            {
                // Both leaders point at the same spot and would put their text in the same place.
                var leader = canvas.AddMultiLeader().ArrowHeadLocation(10, 10).TextLandingPosition(30, 30);
                leader.NoOverLapGroup.AddToNoOverlapGroup("Leaders").Build().Append(name + " leader").Build();
            }

            canvas.Build();
            pdf.Close();

            var texts = PdfText.Texts(new PdfReader(Path.Combine(folder, "leaders.pdf")), 1);
            var first = texts.Single(t => t.Text == "First leader");
            var second = texts.Single(t => t.Text == "Second leader");
            // A leader's text box is 1.5 lines of its 12 pt font high; the solver moves one of them
            // out of the other's box.
            Assert.True(Math.Abs(first.Y - second.Y) >= 18 - 0.01 || Math.Abs(first.X - second.X) >= 60, $"{first} and {second} overlap");
        }

        [Fact]
        public void DimensionLineIsStrokedBeforeItsTextBegins()
        {
            var pdf = NewA4("dimension.pdf");
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 100).LeftBottom();
            canvas.AddStructure.DimensionLine().StartPoint(0, 0).EndPoint(100, 0).Append("1000").Build();
            canvas.Build();
            pdf.Close();

            // A path begun with m is ended by its painting operator before any q or BT.
            var reader = new PdfReader(Path.Combine(folder, "dimension.pdf"));
            var operators = Streams(reader).SelectMany(bytes => Regex.Matches(Encoding.ASCII.GetString(bytes), @"(?<=\s|^)(m|S|n|q|BT)(?=\s)").Cast<Match>().Select(m => m.Value)).ToList();
            Assert.Contains("BT", operators);
            bool open = false;
            foreach (var op in operators)
            {
                Assert.False(open && (op == "q" || op == "BT"), op + " inside an open path");
                open = op == "m" || (open && op != "S" && op != "n");
            }
        }

        [Fact]
        public void ScalingAddedObjectsScalesTheirPositionsButNotTheirText()
        {
            var pdf = NewA4("scaled.pdf");
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 100).LeftBottom();
            canvas.AddShape().MoveTo(10, 10).LineTo(60, 10).LineTo(60, 30).Close().SetBuildReference("Outline").Set().Stroke(Color.Black).Build();
            canvas.AddText().RelativeToCanvas(10, 40).Append("Label").FontSize(10).SetBuildReference("Label").Build();
            var labelBefore = canvas.GetObjectPosition("Label");
            var labelWidth = labelBefore.RightTopCorner().GetX() - labelBefore.LeftLowerCorner().GetX();

            canvas.Scaling().ScaleAddedExceptFontSize(2);
            var outline = canvas.GetObjectPosition("Outline");
            var label = canvas.GetObjectPosition("Label");
            canvas.Build();
            pdf.Close();

            Assert.Equal(20, outline.LeftLowerCorner().GetX(), 3);
            Assert.Equal(120, outline.RightTopCorner().GetX(), 3);
            Assert.Equal(60, outline.RightTopCorner().GetY(), 3);
            Assert.Equal(20, label.LeftLowerCorner().GetX(), 3);
            Assert.Equal(labelWidth, label.RightTopCorner().GetX() - label.LeftLowerCorner().GetX(), 3);
        }

        [Fact]
        public void LineMomentAndItsLeaderAreDrawnWhereTheCanvasPutsTheirPoints()
        {
            var pdf = NewA4("moment.pdf");
            // The drawing starts at (100, 50) on the canvas, which the canvas puts at (20, 100) mm
            // on the page: a canvas offset that every object takes off its points when drawn.
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 100).LeftBottom();
            canvas.AddText().RelativeToCanvas(125, 50).Append("Mid").FontSize(10).Build();
            canvas.AddStructure.Forces.LineMoment().StartPoint(100, 50).EndPoint(150, 50).StartValue(5).EndValue(5)
                .AddMultiLeader().Append("M = 5 kNm").Build().Build();
            canvas.Build();
            pdf.Close();

            var texts = PdfText.Texts(new PdfReader(Path.Combine(folder, "moment.pdf")), 1);
            var mid = texts.Single(t => t.Text == "Mid");
            var leader = texts.Single(t => t.Text == "M = 5 kNm");
            // The leader starts at the moment's midpoint, where the text "Mid" stands, and rises
            // 3 mm from it.
            Assert.InRange(leader.X - mid.X, -5, 10);
            Assert.InRange(leader.Y - mid.Y, 0, 20);
        }

        [Fact]
        public void CanvasContentWithATextToolTipShowsTheToolTip()
        {
            var pdf = NewA4("tooltip.pdf");
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 100).LeftBottom();
            canvas.AddShape().MoveTo(0, 0).LineTo(50, 0).Set().Stroke(Color.Black).Build();
            // As the program's tables build an approval icon with a text tooltip.
            var icon = pdf.Add.Images().InformationImageType(InfoType.Approved)
                .Action.ToolTip("Capacity is enough", FluentPDF.Common.Fonts.Regular).Build();
            canvas.AddContent().RelativeToCanvas(10, 10).Add(icon).Build();
            canvas.Build();
            pdf.Close();

            Assert.Contains("Capacity is enough", PdfText.Page(new PdfReader(Path.Combine(folder, "tooltip.pdf")), 1));
        }

        [Fact]
        public void ASingleArcEdgeIsDrawnAboutItsCentreFromItsStartPoint()
        {
            var pdf = NewA4("arc.pdf");
            var canvas = pdf.Add.Canvas().RelativeToPage(20, 100).LeftBottom();
            // A quarter arc of radius 10 about (30, 30), as an arc edge holds it: its centre is
            // its one point. It runs from (40, 30) to (30, 40).
            var arc = new Domain.Models.Dimension.GeometryParts.Edge
            {
                EdgeType = Domain.DataTransferObject.Enums.EdgeType.Arc,
                Points = new List<Common.Geometry.Point2D> { new Common.Geometry.Point2D(30, 30) },
                Radius = 10, StartAngle = 0, EndAngle = Math.PI / 2
            };
            PrefabPrint.Print.Drawing.Object.PdfCanvasGeometry.CreateSingleEdge(canvas.AddShape(), arc).Set().Stroke(Color.Black).Build();
            canvas.Build();
            pdf.Close();

            // The path moves to the arc's start, joins it there (no line of its own) and its last
            // curve ends one radius left of and above the start.
            var path = PathPoints(new PdfReader(Path.Combine(folder, "arc.pdf")));
            var (move, line, end) = (path.First(p => p.Op == "m"), path.First(p => p.Op == "l"), path.Last(p => p.Op == "c"));
            Assert.Equal(move.X, line.X, 3);
            Assert.Equal(move.Y, line.Y, 3);
            Assert.Equal(move.X - end.X, end.Y - move.Y, 3);
            Assert.True(move.X - end.X > 1, $"{move} to {end}");
        }

        /// <summary>The point each path operator (m, l, c) of page 1 and its forms goes to.</summary>
        private static List<(string Op, float X, float Y)> PathPoints(PdfReader reader)
        {
            var points = new List<(string, float, float)>();
            foreach (var content in Streams(reader))
            {
                var parser = new PdfContentParser(new PrTokeniser(content));
                var operands = new List<PdfObject>();
                while (parser.Parse(operands).Count > 0)
                {
                    string op = operands[operands.Count - 1].ToString();
                    if (op == "m" || op == "l" || op == "c")
                        points.Add((op, ((PdfNumber)operands[operands.Count - 3]).FloatValue, ((PdfNumber)operands[operands.Count - 2]).FloatValue));
                }
            }

            return points;
        }

        /// <summary>The content streams of page 1: its own and its forms'.</summary>
        private static List<byte[]> Streams(PdfReader reader)
        {
            var resources = (PdfDictionary)PdfReader.GetPdfObject(reader.GetPageN(1).Get(PdfName.Resources));
            var forms = (PdfDictionary)PdfReader.GetPdfObject(resources.Get(PdfName.Xobject));
            var streams = new List<byte[]> { reader.GetPageContent(1) };
            streams.AddRange((forms?.Keys ?? new PdfName[0]).Select(name => PdfReader.GetStreamBytes((PrStream)PdfReader.GetPdfObject(forms.Get(name)))));
            return streams;
        }

        private static IEnumerable<PdfDictionary> Annotations(PdfReader reader, int pageNumber)
        {
            var annotations = (PdfArray)PdfReader.GetPdfObject(reader.GetPageN(pageNumber).Get(PdfName.Annots));
            return annotations?.ArrayList.Select(a => (PdfDictionary)PdfReader.GetPdfObject(a)) ?? Enumerable.Empty<PdfDictionary>();
        }
    }
}
