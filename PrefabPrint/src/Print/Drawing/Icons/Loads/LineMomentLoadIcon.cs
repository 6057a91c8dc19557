/*
 * Draws a line moment symbol and reuses it as an icon. AddIconToImageLibrary draws a constant line
 * moment from (0,0) to (20,0) with a vertical end tick at x = 20, then stores the canvas under the
 * name reference. GetDefaultIcon reads a canvas by that same string at 6 by 15.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class LineMomentLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public LineMomentLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "LineMomentLoadIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(GetNameReference()).Height(6).Width(15)
                .Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            // Start and end values are both 10, so the drawn moment is uniform along the 20-unit
            // span.
            pdfBuilder.Add.Canvas().HereAt(0).AddStructure.Forces.LineMoment()
                .StartPoint(0, 0).EndPoint(20, 0).StartValue(10).EndValue(10)
                .Build().AddShape().MoveTo(20, -2).LineTo(20, 2).Set().Stroke(Color.Black)
                .Build().StoreAsImage(GetNameReference());
        }
    }
}
