/*
 * Draws a red line load over a cyan baseline, stores the drawing as a named image, and reads it
 * back at 6 high by 10 wide. The store and the read both use the string from GetNameReference.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class LineLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public LineLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }
        public string GetNameReference()
        {
            return "LineLoadIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            // The 10-wide display scales the 20-unit drawing, from baseline x 0 to 20, down by
            // half horizontally.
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
            // The load rises from 10 at x 1 to 20 at x 19. The cyan line at y -3 runs from 0 to
            // 20, so it reaches one unit past each end of the load.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddStructure.Forces.LineLoad()
                .StartPoint(1, 0)
                .EndPoint(19,0)
                .StartValue(10)
                .EndValue(20)
                .Color(Color.Red)
                .Build()
                .AddShape()
                .MoveTo(0, -3)
                .LineTo(20, -3)
                .Set()
                .Stroke(Color.Cyan)
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
