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
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fluentpdf-" + Guid.NewGuid());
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
            var text = PageText(reader, 1);
            Assert.Contains("Wall W1 utilisation", text);
            Assert.Contains("Element", text);
            Assert.Contains("0.87", text);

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
            Assert.Contains("Row 0\n", PageText(reader, 1));
            Assert.DoesNotContain("Row 79", PageText(reader, 1));
            Assert.Contains("Row 79", PageText(reader, 2));
            Assert.Equal(420 * 72 / 25.4, pageSize.GetX(), 1);
            Assert.Equal(297 * 72 / 25.4, pageSize.GetY(), 1);
            Assert.Equal(420 * 72 / 25.4, reader.GetPageSize(3).Width, 1);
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

            var texts = PageTexts(new PdfReader(Path.Combine(folder, "leaders.pdf")), 1);
            var first = texts.Single(t => t.Text == "First leader");
            var second = texts.Single(t => t.Text == "Second leader");
            // A leader's text box is 1.5 lines of its 12 pt font high; the solver moves one of them
            // out of the other's box.
            Assert.True(Math.Abs(first.Y - second.Y) >= 18 - 0.01 || Math.Abs(first.X - second.X) >= 60, $"{first} and {second} overlap");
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

        private static string PageText(PdfReader reader, int pageNumber)
        {
            return string.Join("\n", PageTexts(reader, pageNumber).Select(t => t.Text)) + "\n";
        }

        /// <summary>
        /// Each string the page shows, read with its font's ToUnicode map, and where its line starts
        /// (text moves since BT; the streams draw without transforms).
        /// </summary>
        private static List<(string Text, float X, float Y)> PageTexts(PdfReader reader, int pageNumber)
        {
            var texts = new List<(string, float, float)>();
            var page = reader.GetPageN(pageNumber);
            AddTexts(reader.GetPageContent(pageNumber), (PdfDictionary)PdfReader.GetPdfObject(page.Get(PdfName.Resources)), texts);
            return texts;
        }

        private static void AddTexts(byte[] content, PdfDictionary resources, List<(string, float, float)> texts)
        {
            var fonts = (PdfDictionary)PdfReader.GetPdfObject(resources?.Get(PdfName.Font));
            var xObjects = (PdfDictionary)PdfReader.GetPdfObject(resources?.Get(PdfName.Xobject));
            var parser = new PdfContentParser(new PrTokeniser(content));
            var operands = new List<PdfObject>();
            Dictionary<int, char> map = null;
            float x = 0, y = 0;
            while (parser.Parse(operands).Count > 0)
            {
                var op = operands[operands.Count - 1].ToString();
                if (op == "BT")
                {
                    x = y = 0;
                }
                else if (op == "Td" || op == "TD")
                {
                    x += ((PdfNumber)operands[0]).FloatValue;
                    y += ((PdfNumber)operands[1]).FloatValue;
                }
                else if (op == "Tm")
                {
                    x = ((PdfNumber)operands[4]).FloatValue;
                    y = ((PdfNumber)operands[5]).FloatValue;
                }
                else if (op == "Tf")
                {
                    map = ToUnicode((PdfDictionary)PdfReader.GetPdfObject(fonts.Get((PdfName)operands[0])));
                }
                else if (op == "Tj" || op == "TJ")
                {
                    var text = new StringBuilder();
                    var strings = operands[0] is PdfArray array ? array.ArrayList.OfType<PdfString>() : new[] { (PdfString)operands[0] };
                    foreach (var bytes in strings.Select(s => s.GetOriginalBytes()))
                    {
                        for (var i = 0; i + 1 < bytes.Length; i += 2)
                        {
                            text.Append(map != null && map.TryGetValue(bytes[i] << 8 | bytes[i + 1], out var c) ? c : '?');
                        }
                    }

                    texts.Add((text.ToString(), x, y));
                }
                else if (op == "Do")
                {
                    var form = (PrStream)PdfReader.GetPdfObject(xObjects.Get((PdfName)operands[0]));
                    AddTexts(PdfReader.GetStreamBytes(form), (PdfDictionary)PdfReader.GetPdfObject(form.Get(PdfName.Resources)), texts);
                }
            }
        }

        /// <summary>Glyph code to character, from the bfrange and bfchar entries of the font's ToUnicode CMap.</summary>
        private static Dictionary<int, char> ToUnicode(PdfDictionary font)
        {
            var map = new Dictionary<int, char>();
            var stream = (PrStream)PdfReader.GetPdfObject(font?.Get(PdfName.Tounicode));
            if (stream == null)
            {
                return map;
            }

            var cmap = Encoding.ASCII.GetString(PdfReader.GetStreamBytes(stream));
            foreach (Match block in Regex.Matches(cmap, @"beginbf(range|char)(.*?)endbf", RegexOptions.Singleline))
            {
                var hex = Regex.Matches(block.Groups[2].Value, "<([0-9a-fA-F]+)>").Cast<Match>().Select(m => Convert.ToInt32(m.Groups[1].Value, 16)).ToList();
                var step = block.Groups[1].Value == "range" ? 3 : 2;
                for (var i = 0; i + step <= hex.Count; i += step)
                {
                    var last = step == 3 ? hex[i + 1] : hex[i];
                    for (var code = hex[i]; code <= last; code++)
                    {
                        map[code] = (char)(hex[i + step - 1] + code - hex[i]);
                    }
                }
            }

            return map;
        }

        private static IEnumerable<PdfDictionary> Annotations(PdfReader reader, int pageNumber)
        {
            var annotations = (PdfArray)PdfReader.GetPdfObject(reader.GetPageN(pageNumber).Get(PdfName.Annots));
            return annotations?.ArrayList.Select(a => (PdfDictionary)PdfReader.GetPdfObject(a)) ?? Enumerable.Empty<PdfDictionary>();
        }
    }
}
