/*
 * Draws the number 1 inside a circle at the origin, stores the drawing as a named image, and reads
 * it back at 6 high by 10 wide. The string from GetNameReference is the shared key for both steps.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Location
{
    public class GridLineIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public GridLineIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "GridLineIcon";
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
            // AddContentInCircle is anchored at (0,0) and given the content 1. Build then returns
            // to the canvas so that the drawing can be stored.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddContentInCircle()
                .InsertionPoint(0, 0)
                .Append(1)
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
