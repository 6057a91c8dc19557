/*
 * Adds one toggle button to the left side panel for a ForceValues layer. That layer starts hidden
 * and is built with HideInLayers. The button is placed at the lower-left corner of the object
 * registered as LeftSidePanel and is itself built under that reference. Build must run first
 * because it captures the canvas.
 */
using Common.ExtensionMethods;
using Common.Language.Default;
using FluentPDF;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace PrefabPrint.Print.Drawing.Layers.Force {
    public class LayerForceValuesCanvasBuilder : ICanvasToggleButtonBuilder {
        private readonly IPdfBuilder pdfBuilder;
        private ICanvasBuilderFacade canvas;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        
        public LayerForceValuesCanvasBuilder(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public ICanvasToggleButtonBuilder Build() {
            canvas = pdfBuilder.ContinueCanvas();
            ForceValueLayer();
            return this;
        }
        private void ForceValueLayer() {
            canvas.Layer.Name("ForceValues").HideInLayers().HideInView().Build();
            PdfPoint positionLeftSidePanel = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            // The icon comes from the Font Awesome solid set. The returned BlockElementAction is
            // built again when it is passed to Icon.
            BlockElementAction buttonLoadForcesAndMoments = pdfBuilder.Add.Images().FontAwesomeSolid().Tags().Build();

            canvas.AddHideLayerButton().RelativeToCanvas(positionLeftSidePanel.GetX(), positionLeftSidePanel.GetY())
                      .Width(30).Height(13)
                      .VerticalAlignment(VerticalAlignment.Baseline).SetBuildReference("LeftSidePanel")
                      .Icon(buttonLoadForcesAndMoments.Build())
                      .Description(defaultLanguage.Values.UppercaseFirst()).AddToLayer("ForceValues")
                      .Build();
        }
    }
}
