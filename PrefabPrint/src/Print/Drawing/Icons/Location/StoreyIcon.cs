/*
 * Builds a sample storey and has PdfCanvasStoreyLabel create a storey label for it while a canvas
 * is open, then stores that canvas as a named image. GetDefaultIcon reads the image back at 10
 * high by 30 wide. The storey name comes from the language strings with its first letter
 * upper-cased.
 */
using FluentPDF.Canvas;
using FluentPDF.File;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Domain.Models.Dimension.Storey;
using PrefabPrint.Print.Drawing.Object;
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons.Location
{
    public class StoreyIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Injected drawer whose CreateStoreyLabel produces the label content for the sample
        /// storey.
        /// </summary>
        private readonly PdfCanvasStoreyLabel pdfCanvasStoreyLabel;
        /// <summary>
        /// Created per icon instance to supply the localised word used as the sample storey's name.
        /// </summary>
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public StoreyIcon(IPdfBuilder pdfBuilder, PdfCanvasStoreyLabel pdfCanvasStoreyLabel)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfCanvasStoreyLabel = pdfCanvasStoreyLabel;
        }

        public string GetNameReference()
        {
            return "StoreyIcon";
        }

        public IBlockElement GetDefaultIcon()
        {
            // At 30 wide, this is the widest size used among these icons.
            return pdfBuilder.Add.Images()
                .ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(10)
                .Width(30)
                .Build()
                .Build();
        }

        public void AddIconToImageLibrary()
        {
            // A fixed sample storey with height 3.11 and the localised storey word as its name.
            // These are the only values passed to the label.
            var storey = new Domain.Models.Dimension.Storey.Storey
            {
                Height = 3.11,
                Name = architectureLanguage.Storey.UppercaseFirst()
            };
            
            // The canvas is opened before CreateStoreyLabel runs and stored after it, so anything
            // drawn in between is what ends up in the stored image.
            ICanvasBuilderFacade canvasBuilderFacade = pdfBuilder.Add.Canvas().HereAt(0);

            // The two points (0,0) and (1,0) are passed with the storey. Both have y 0 and differ
            // by one unit in x.
            pdfCanvasStoreyLabel.CreateStoreyLabel(storey,
                new Point2D(0,0),
                new Point2D(1,0));

            canvasBuilderFacade.StoreAsImage(GetNameReference());
        }
    }
}
