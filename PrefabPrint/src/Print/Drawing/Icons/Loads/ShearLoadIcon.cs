/*
 * Draws a green shear line load with a cyan tick at its right end, stores it as a named image, and
 * reads it back at 6 high by 10 wide. GetShearLoadLabelIcon places that stored picture in a
 * two-column table next to a small Font Awesome tags glyph. As a result, the label depends on the
 * same stored name that GetDefaultIcon reads.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class ShearLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ShearLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "ShearLoadIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images()
                .ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6)
                .Width(10)
                .Build()
                .Build();
        }

        public void AddIconToImageLibrary()
        {
            // The shear load spans x 0 to 20. The cyan stroke is vertical at x 20, from y -5 to 2,
            // so it marks the load's right end and reaches below it.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddStructure.Forces.ShearLineLoad()
                .StartPoint(0, 0)
                .EndPoint(20, 0)
                .Color(Color.Green)
                .Build()
                .AddShape()
                    .MoveTo(20, -5)
                    .LineTo(20, 2)
                .Set()
                .Stroke(Color.Cyan)
                .Build()             
                .StoreAsImage(GetNameReference());              
        }

        /// <summary>
        /// Builds a one-row table: the first cell holds the stored shear icon with zero margin and
        /// padding, and the second holds the tags glyph at script size, centred vertically.
        /// </summary>
        public IBlockElement GetShearLoadLabelIcon()
        {
            return pdfBuilder.Add.Table()
                .AddColumn()
                    .Width(-1)
                .AddColumn()
                    .Width(-1)
                    .Build()
                .AddCell(GetDefaultIcon())
                    .SetMargin(0).SetPadding(0)
                    .Build()
                .AddCell(
                    pdfBuilder.Add.Images()
                        .FontAwesomeSolid()
                        .Tags()
                        .Size(FontSize.Scriptsize)
                        .SetPaddingLeft(-6)
                        .SetPaddingRight(6)
                        .SetMarginTop(-2)
                        .SetMarginBottom(2)
                        .Build())
                        .VerticalAlignment(VerticalAlignment.Middle)
                        .Build()
                    .SetMargin(0)
                    .SetPadding(0)
                    .SetMarginTop(2)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .Build();
        }        
    }
}
