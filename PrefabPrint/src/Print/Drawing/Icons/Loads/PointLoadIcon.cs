/*
 * Draws a blue point force at the origin with a short cyan line to its left, stores the drawing as
 * a named image, and reads it back at 6 high by 10 wide. GetNameReference supplies the shared name
 * for both steps.
 */
using iText.Layout.Element;
using FluentPDF.File;
using FluentPDF.Enum;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class PointLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public PointLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "PointLoadIcon";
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
            // The cyan line runs from x -10 to 0 at y -5, ending below the force's insertion
            // point. The force has value 10 and is rotated by pi radians, which is a half turn.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddShape()
                .MoveTo(-10, -5)
                .LineTo(0, -5)
                .Set()
                .Stroke(Color.Cyan)
                .Build()
                .AddStructure.Forces.PointForce()
                .InsertionPoint(0, 0)
                .Value(10)
                .Rotate(3.1415926535897931)
                .Color(Color.Blue)
                .Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
