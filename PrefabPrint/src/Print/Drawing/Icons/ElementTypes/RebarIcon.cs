/*
 * Builds the rebar icon for PDF output from an SVG resource embedded in the assembly, under the
 * name that GetNameReference returns. GetRebarLabelIcon reuses that image in a two-column table,
 * next to a solid tags glyph.
 */
using System.Reflection;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.ElementTypes
{
    public class RebarIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public RebarIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "RebarIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            // The manifest resource name must match the embedded file exactly, because
            // GetManifestResourceStream returns null when no resource has that name.
            return pdfBuilder.Add.Images()
                .ImageFromStream().ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PrefabPrint.Resources.Rebar.svg"), ImageType.Svg, GetNameReference()).Height(6)
                .Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            // The built element is thrown away; the call is made only for the effect of building
            // the image under its name reference.
            GetDefaultIcon();
        }

        /// <summary>
        /// Two-cell table that puts the rebar SVG next to a tags glyph as a combined label.
        /// </summary>
        public IBlockElement GetRebarLabelIcon()
        {
            return pdfBuilder.Add.Table().AddColumn().Width(-1)
                .AddColumn().Width(-1)
                .Build().AddCell(GetDefaultIcon()).SetMargin(0).SetMarginTop(5).SetPadding(0)
                .Build().AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Tags().Size(FontSize.tiny).SetPaddingLeft(-9)
                    .SetPaddingRight(9).Build())
                .VerticalAlignment(VerticalAlignment.Middle).SetPaddingTop(-5).Build().SetMargin(0).SetPadding(0)
                .SetMarginTop(0).HorizontalAlignment(HorizontalAlignment.Center).Build();
        }
    }
}
