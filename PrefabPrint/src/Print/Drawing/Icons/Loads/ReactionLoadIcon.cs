/*
 * Draws a line load whose values change sign, with separate tension and compression colours and a
 * cyan baseline, and stores it as a named image that GetDefaultIcon reads back at 6 high by 10
 * wide. It matches ActionReactionLoadIcon except that it has no reaction-equals-action marker and
 * is shown smaller.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Loads
{
    public class ReactionLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ReactionLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }
        public string GetNameReference()
        {
            return "ReactionLoadIcon";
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
            // The canvas facade is kept in a variable, the load and baseline are added through a
            // chain that starts from it, and StoreAsImage is called on the same variable only
            // after that chain has finished.
            var canvas = pdfBuilder.Add.Canvas()
                .HereAt(0);

            // The start value -3 is flagged as tension and is drawn in the tension colour blue.
            // The end value 15 is flagged as not tension and is drawn in the compression colour
            // red.
            canvas.AddStructure.Forces.LineLoad()
                .StartPoint(1, 0)
                .EndPoint(19,0)
                .StartValue(-3)
                .EndValue(15)
                .Color(Color.Red)
                .TensionColor(Color.Blue)
                .CompressionColor(Color.Red)
                .IsStartValueTension()
                .IsEndValueTension(false)
                .Build()
                .AddShape()
                .MoveTo(0, -3)
                .LineTo(20, -3)
                .Set()
                .Stroke(Color.Cyan)
                .Build();

            canvas.StoreAsImage(GetNameReference());
        }
    }
}
