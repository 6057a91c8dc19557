/*
 * Draws a horizontal dimension line with a cyan stroke beside it, stores it as a named image, and
 * reads that image back at 6 high by 15 wide. The name from GetNameReference is shared by the
 * store and the read.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class DimensionLineIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public DimensionLineIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "DimensionLineIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            // Sized 15 wide to match the 15-unit span of the dimension line drawn in
            // AddIconToImageLibrary.
            return pdfBuilder.Add.Images()
                .ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6)
                .Width(15)
                .Build()
                .Build();
        }

        public void AddIconToImageLibrary()
        {
            // The dimension line runs from x 0 to 15 on y 0, and the cyan stroke is added on the
            // same canvas before it is stored.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddStructure.DimensionLine()
                .StartPoint(0, 0)
                .EndPoint(15 , 0)
                .Build()
                .AddShape()
                .MoveTo(-2, -4)
                .MoveTo(17, -4)
                .LineTo(17 , 4)
                .Set()
                .Stroke(Color.Cyan)
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
