/*
 * Adds to the current PDF canvas a header that reads Min(x) / Max(x) / Max(Abs(x)) and three
 * toggle buttons. Each button is tied to its own layer, named after an ExtremumType member. Build
 * must run first because it stores the canvas that Header and the button methods write to. Each
 * later step places its object at the lower-left corner of the last added object, so the call
 * order decides the layout. Each button lists the other two extremum layers to hide and their
 * EyeSlashed layers to show on hide. All three layers are built with HideInLayers, and only the
 * absolute maximum layer starts visible.
 */
using Common.ExtensionMethods;
using Common.Language.Math;
using Domain.Services.Enum;
using FluentPDF.Canvas;
using FluentPDF.File;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace PrefabPrint.Print.Drawing.Layers.Force {
    public class LayerExtremumCanvasBuilder : ICanvasToggleButtonBuilder {
        private readonly IPdfBuilder pdfBuilder;
        private ICanvasBuilderFacade canvas;
        /// <summary>
        /// Supplies the Min, Max, Abs, Minimum, Maximum and Absolute words used in the header and
        /// in the button descriptions.
        /// </summary>
        private readonly MathLanguage mathLanguage = new MathLanguage();

        /// <summary>
        /// These hold the ExtremumType member names ("Minimum", "Maximum", "MaximumAbsolute").
        /// Appending "EyeSlashed" to the same strings gives the companion layer names that the
        /// buttons list.
        /// </summary>
        private readonly string layerNameMinimum;
        private readonly string layerNameMaximum;
        private readonly string layerNameAbsoluteMaximum;

        public LayerExtremumCanvasBuilder(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
            layerNameMinimum = ExtremumType.Minimum.ToString();
            layerNameMaximum = ExtremumType.Maximum.ToString();
            layerNameAbsoluteMaximum = ExtremumType.MaximumAbsolute.ToString();
        }

        /// <summary>
        /// Returns this so calls can be chained. Calling it again captures the canvas anew and adds
        /// the header and buttons a second time.
        /// </summary>
        public ICanvasToggleButtonBuilder Build() {
            canvas = pdfBuilder.ContinueCanvas();
            Header();
            MinimumButton();
            MaximumButton();
            AbsoluteMaximumButton();
            
            return this;
        }
        private void Header() {
            // The header is placed from whatever object was added last before Build. It is built
            // under the RightSidePanelButtons reference, which the buttons here and the other
            // side-panel builders also use.
            PdfPoint positionRightSidePanelButtons = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();
            canvas.AddText().RelativeToCanvas(positionRightSidePanelButtons.GetX(), positionRightSidePanelButtons.GetY())
                  .Append(mathLanguage.Min.UppercaseFirst() + "(").AppendMath("x").Append(") / ")
                  .Append(mathLanguage.Max.UppercaseFirst() + "(").AppendMath("x").Append(") / ")
                  .Append(mathLanguage.Max.UppercaseFirst() + "(").Append(mathLanguage.Abs.UppercaseFirst() + "(").AppendMath("x").Append("))")
                  .VerticalAlignment(VerticalAlignment.Baseline).SetBuildReference("RightSidePanelButtons")
                  .FontSize(16)
                  .Build();
        }
        private void MinimumButton() {
            // The layer is declared before the button that names it. HideInView makes the minimum
            // layer start hidden.
            canvas.Layer.Name(layerNameMinimum).HideInLayers().HideInView().Build();
            PdfPoint lastObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();

            // For example, this button joins the Minimum layer and lists Maximum and
            // MaximumAbsolute to hide. It lists MaximumEyeSlashed and MaximumAbsoluteEyeSlashed to
            // show on hide.
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(lastObjectPosition.GetX(), lastObjectPosition.GetY())
                      .Width(30).Height(8).SetBuildReference("RightSidePanelButtons")
                      .VerticalAlignment(VerticalAlignment.Baseline)
                      .Description(mathLanguage.Minimum.UppercaseFirst())
                      .AddToLayer(layerNameMinimum).VisibleStyle.Color(Color.Blue).Return()
                      .AddLayerToHide(layerNameMaximum).AddLayerToHide(layerNameAbsoluteMaximum)
                      .AddLayerToShowOnHide(layerNameMaximum + "EyeSlashed").AddLayerToShowOnHide(layerNameAbsoluteMaximum + "EyeSlashed")
                      .Build();
        }
        private void MaximumButton() {
            // The maximum layer also starts hidden through HideInView.
            canvas.Layer.Name(layerNameMaximum).HideInLayers().HideInView().Build();
            PdfPoint lastObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();

            // This mirrors the minimum button with the roles swapped: it hides Minimum and
            // MaximumAbsolute and shows their EyeSlashed layers on hide.
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(lastObjectPosition.GetX(), lastObjectPosition.GetY())
                      .Width(30).Height(8).SetBuildReference("RightSidePanelButtons")
                      .VerticalAlignment(VerticalAlignment.Baseline)
                      .Description(mathLanguage.Maximum.UppercaseFirst())
                      .VisibleStyle.Color(Color.Blue).Return()
                      .AddToLayer(layerNameMaximum)
                      .AddLayerToHide(layerNameMinimum).AddLayerToHide(layerNameAbsoluteMaximum)
                      .AddLayerToShowOnHide(layerNameMinimum + "EyeSlashed").AddLayerToShowOnHide(layerNameAbsoluteMaximum + "EyeSlashed")
                      .Build();
        }
        private void AbsoluteMaximumButton() {
            // Unlike the other two, this layer omits HideInView, so Max(Abs(x)) is the extremum
            // layer that starts visible.
            canvas.Layer.Name(layerNameAbsoluteMaximum).HideInLayers().Build();
            PdfPoint lastObjectPosition = pdfBuilder.ContinueCanvas().GetLastAddedObjectPosition().LeftLowerCorner();

            // The description joins two words, for example Absolute plus a space plus the Maximum
            // word. Only the first word is capitalised.
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(lastObjectPosition.GetX(), lastObjectPosition.GetY())
                      .Width(30).Height(8).SetBuildReference("RightSidePanelButtons")
                      .VerticalAlignment(VerticalAlignment.Baseline)
                      .Description(mathLanguage.Absolute.UppercaseFirst() + " " + mathLanguage.Maximum)
                      .VisibleStyle.Color(Color.Blue).Return()
                      .AddToLayer(layerNameAbsoluteMaximum)
                      .AddLayerToHide(layerNameMinimum).AddLayerToHide(layerNameMaximum)
                      .AddLayerToShowOnHide(layerNameMinimum + "EyeSlashed").AddLayerToShowOnHide(layerNameMaximum + "EyeSlashed")
                      .Build();
        }
    }
}
