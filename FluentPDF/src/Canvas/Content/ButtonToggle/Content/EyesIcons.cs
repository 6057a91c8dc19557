/*
 * Places two 14-size FontAwesome glyphs at the same point, both vertically centred there: an open
 * eye on the visible layer and a slashed eye on the hidden layer. Since only one of the layers is
 * shown at a time, the reader sees the glyph that matches the current state. The colours come from
 * the visible and hidden text styles.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Canvas.Content.ButtonToggle.Content
{
    internal class EyesIcons
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly string visibleLayer;
        private readonly FluentPDF.Enum.Color visibleIconColor;
        private readonly string hiddenLayer;
        private readonly FluentPDF.Enum.Color hiddenStyleIcon;
        private readonly PdfPoint iconLocation;
        public EyesIcons(IPdfBuilder pdfBuilder, string visibleLayer, string hiddenLayer, 
            FluentPDF.Enum.Color visibleIconColor, FluentPDF.Enum.Color hiddenStyleIcon, PdfPoint iconLocation)
        {
            this.pdfBuilder = pdfBuilder;
            this.visibleLayer = visibleLayer;
            this.hiddenLayer = hiddenLayer;
            this.visibleIconColor = visibleIconColor;
            this.hiddenStyleIcon = hiddenStyleIcon;
            this.iconLocation = iconLocation;
        }

        public void AddEye()
        {
            pdfBuilder.ContinueCanvas().AddContent().RelativeToCanvas(iconLocation.GetX(), iconLocation.GetY()).AddToLayer(visibleLayer).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeRegular().Color(visibleIconColor).Size(14).Build())
                    .Build();
        }

        public void AddEyeSlash()
        {
            pdfBuilder.ContinueCanvas().AddContent().RelativeToCanvas(iconLocation.GetX(), iconLocation.GetY()).AddToLayer(hiddenLayer).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeSlashRegular().Color(hiddenStyleIcon).Size(14).Build())
                    .Build();
        }
    }
}
