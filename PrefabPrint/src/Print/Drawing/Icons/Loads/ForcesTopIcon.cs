/*
 * Draws the same grey cross-section and steel-blue line as ForcesBottomIcon, but with one red line
 * load and a blue point force on the top edge. The drawing is stored as a named image, and
 * GetDefaultIcon reads it back under that name at 6 high by 15 wide with a one-unit left margin.
 */
using iText.Layout.Element;
using FluentPDF.File;
using FluentPDF.Enum;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class ForcesTopIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ForcesTopIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "ForcesTopIcon";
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
            // The outline is a block 50 wide and 25 high with a 15-wide opening cut up from the
            // bottom between x 25 and 40. Its top edge at y 25 is unbroken, which is where the
            // loads here are placed.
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
                .LineTo(25,0)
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
                .StartPoint(15,25)
                .EndPoint(50, 25)
                .StartValue(5)
                .EndValue(10)
                .Color(Color.Red)
                .Build()
                .AddStructure.Forces.PointForce()
                .InsertionPoint(8, 25)
                .Value(100)
                .InsertionPointAtLineEnd()
                .Rotate(-1.5707963267948966)
                .Color(Color.Blue)
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
