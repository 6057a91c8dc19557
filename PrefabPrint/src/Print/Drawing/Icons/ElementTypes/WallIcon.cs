/*
 * Supplies the wall symbol for PDF output from an SVG embedded in the executing assembly, built 6
 * units high under the name reference. AddIconToImageLibrary just calls GetDefaultIcon and
 * discards its result.
 */
using System.Reflection;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.ElementTypes
{
    public class WallIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public WallIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "WallIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            // A resource name that does not match the embedded manifest name makes
            // GetManifestResourceStream return null, which is passed straight into ReadStream.
            return pdfBuilder.Add.Images()
                .ImageFromStream().ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PrefabPrint.Resources.Wall.svg"), ImageType.Svg, GetNameReference()).Height(6)
                .Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            GetDefaultIcon();
        }
    }
}
