/*
 * Draws a point moment symbol and reuses it as an icon. AddIconToImageLibrary draws a clockwise
 * moment of value 10 at the origin with a diagonal stroke from (0,-5) to (10,5) and stores it
 * under "MomentLoadIcon". GetDefaultIcon reads a canvas by that string at 6 by 10.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class PointMomentIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public PointMomentIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            // This string is the only link between the stored drawing and GetDefaultIcon, so both
            // methods must keep using it.
            return "MomentLoadIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference()).Height(6).Width(10)
                .Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            pdfBuilder.Add.Canvas().HereAt(0).AddStructure.Forces.PointMoment()
                .InsertionPoint(0, 0).ClockWise().Value(10).Color(Color.Black500)
                .Build().AddShape().MoveTo(0, -5).LineTo(10, 5).Set().Stroke(Color.Black).Build()
                .StoreAsImage(GetNameReference());
        }
    }
}
