/*
 * Draws a line-load symbol whose two end values have opposite signs and adds a
 * reaction-equals-action marker and a cyan baseline, then stores the drawing as a named image for
 * later placement as a small picture. AddIconToImageLibrary stores under the GetNameReference
 * string and GetDefaultIcon reads under it, so that one string ties the two methods together.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class ActionReactionLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ActionReactionLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "ActionReactionLoadIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            // Sized 8 high by 10 wide, while ReactionLoadIcon shows an otherwise similar load at 6
            // high.
            return pdfBuilder.Add.Images()
                .ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(8)
                .Width(10)
                .Build()
                .Build();
        }

        public void AddIconToImageLibrary()
        {
            // The load spans x 1 to 19 and the cyan line spans 0 to 20 at y -3, so the baseline
            // sticks out one unit past each load end. The start value -3 is flagged as tension and
            // the end value 15 is not.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddStructure.Forces.LineLoad()
                .StartPoint(1, 0)
                .EndPoint(19,0)
                .StartValue(-3)
                .EndValue(15)
                .Color(Color.Red)
                .TensionColor(Color.Blue)
                .CompressionColor(Color.Red)
                .IsStartValueTension()
                .IsEndValueTension(false)
                .AddReactionEqualActionIcon()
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
