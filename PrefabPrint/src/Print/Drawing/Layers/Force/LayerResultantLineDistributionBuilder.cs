/*
 * Adds a force header and two toggle buttons, one for a resultant layer labelled in kN and one for
 * a line-distribution layer labelled in kN/m. The header is placed from the RightSidePanelButtons
 * reference but is not built under it. Each button is placed at the lower-left corner of the last
 * added object and is built under that reference. Build must run first because it stores the
 * canvas. Both layers use HideInLayers. Resultant starts hidden, LineDistribution starts visible,
 * and neither button lists other layers to hide.
 */
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using FluentPDF.Canvas;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace PrefabPrint.Print.Drawing.Layers.Force {
    public class LayerResultantLineDistributionBuilder : ICanvasToggleButtonBuilder {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private ICanvasBuilderFacade canvas;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        
        public LayerResultantLineDistributionBuilder(IPdfBuilder pdfBuilder, PdfIcons pdfIcons) {
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
        }

        public ICanvasToggleButtonBuilder Build() {
            // Build stores the canvas used by Header and the layer calls. Each call adds the
            // header and both buttons again.
            canvas = pdfBuilder.ContinueCanvas();

            Header();
            ResultantButton();
            LineDistributionButton();
            return this;
        }
        private void Header() {
            PdfPoint positionRightSidePanelButtons = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();
            canvas.AddText().RelativeToCanvas(positionRightSidePanelButtons.GetX(), positionRightSidePanelButtons.GetY())
                  .Append(mechanicsLanguage.Force.UppercaseFirst())
                  .VerticalAlignment(VerticalAlignment.Baseline)
                  .FontSize(16)
                  .Build();
        }
        private void ResultantButton() {
            // HideInView makes the resultant layer start hidden.
            canvas.Layer.Name("Resultant").HideInLayers().HideInView().Build();
            // The resultant icon is a purple Font Awesome long down arrow at script size with a
            // left margin of 10. It is built before the button position is read.
            var fontAwesome = pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltDown().Color(Color.Purple).Size(FontSize.Scriptsize)
                                        .SetMarginLeft(10).Build().Build();
            PdfPoint lastObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();

            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(lastObjectPosition.GetX(), lastObjectPosition.GetY())
                      .Width(30).Height(13).SetBuildReference("RightSidePanelButtons")
                      .VerticalAlignment(VerticalAlignment.Baseline)
                      .Description(mechanicsLanguage.Resultant.UppercaseFirst() + " [kN]")
                      .AddToLayer("Resultant")
                      .Icon(fontAwesome)
                      .Build();
        }
        private void LineDistributionButton() {
            // Without HideInView, the line-distribution layer starts visible.
            canvas.Layer.Name("LineDistribution").HideInLayers().Build();
            PdfPoint lastObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();

            // This button reuses the line-load icon from PdfIcons, which the normal-force button
            // also uses.
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(lastObjectPosition.GetX(), lastObjectPosition.GetY())
                      .Width(30).Height(13).SetBuildReference("RightSidePanelButtons")
                      .VerticalAlignment(VerticalAlignment.Baseline)
                      .Description(mechanicsLanguage.LineDistribution.UppercaseFirst() + " [kN/m]")
                      .AddToLayer("LineDistribution")
                      .Icon(pdfIcons.LineLoadIcon.GetNameReference())
                      .Build();
        }
    }
}
