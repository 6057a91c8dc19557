/*
 * Draws a grey cross-section with a vertical steel-blue line, two red line loads on its bottom
 * edge and a blue point force at the bottom of that line, and stores it as a named image.
 * GetDefaultIcon reads the image back under the same name at 6 high by 15 wide with a one-unit
 * left margin. ForcesTopIcon uses the same outline but puts its loads on the top edge.
 */
using iText.Layout.Element;
using FluentPDF.File;
using FluentPDF.Enum;
using iText.Kernel.Geom;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class ForcesBottomIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ForcesBottomIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "ForcesBottomIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images()
                .ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6)
                .Width(15)
                .SetMarginLeft(1)
                .Build()
                .Build();
        }

        public void AddIconToImageLibrary()
        {
            // Traced from (0,0) to (0,25), (50,25), (50,0), in to (40,0), up to (40,20), across to
            // (25,20) and down to (25,0), then closed back to (0,0). The result is a block 50 wide
            // and 25 high with a 15-wide, 20-deep opening in its bottom edge between x 25 and 40.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddShape()
                .MoveTo(0, 0)
                .LineTo(0, 25)
                .LineTo(50, 25)
                .LineTo(50, 0)
                .LineTo(40, 0)
                .LineTo(40, 20)
                .LineTo(25, 20)
                .LineTo(25, 0)
                .Close()
                .Set()
                .Fill(Color.GAINSBORO)
                .Build()
                .AddShape()
                .MoveTo(8, 0)
                .LineTo(8, 25)
                .Set()
                .Stroke(Color.BlueSteel)
                .LineWidthMillimeter(1)
                .Build()
                .AddStructure.Forces.LineLoad()
                .StartPoint(15, 0)
                .EndPoint(25, 0)
                .StartValue(-2)
                .EndValue(-5)
                .Color(Color.Red)
                .Build()
                .AddStructure.Forces.LineLoad()
                .StartPoint(40, 0)
                .EndPoint(50, 0)
                .StartValue(-8)
                .EndValue(-10)
                .Color(Color.Red)
                .Build()
                .AddStructure.Forces.PointForce()
                .InsertionPoint(8, 0)
                .Value(100)
                .InsertionPointAtLineEnd()
                .Rotate(1.5707963267948966)
                .Color(Color.Blue)
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
