/*
 * Adds a force-type header and three toggle buttons, for normal, shear and moment loads. Each
 * button is tied to a layer named "Normal", "Shear" or "Moment" and carries an icon from PdfIcons.
 * Every object is placed at the lower-left corner of the object registered under the
 * RightSidePanelButtons reference. Each object is also built with that reference, which the next
 * step reads back. Build must run first because it stores the canvas the private methods use.
 * These buttons list no other layers to hide or show, and all three layers start visible.
 */
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using FluentPDF.Canvas;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace PrefabPrint.Print.Drawing.Layers.Force {
    public class LayerForceTypeBuilder : ICanvasToggleButtonBuilder {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Supplies the icon resources, which the buttons reference by name through
        /// GetNameReference.
        /// </summary>
        private readonly PdfIcons pdfIcons;
        private ICanvasBuilderFacade canvas;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();


        public LayerForceTypeBuilder(IPdfBuilder pdfBuilder, PdfIcons pdfIcons) {
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
        }

        /// <summary>
        /// Returns this for chaining. Each call adds another header and set of buttons.
        /// </summary>
        public ICanvasToggleButtonBuilder Build() {
            canvas = pdfBuilder.ContinueCanvas();
            Header();
            NormalLineLoadButton();
            ShearLineLoadButton();
            MomentLoadButton();
            return this;
        }
        private void Header() {
            // The header follows whatever object last used the RightSidePanelButtons reference. It
            // then takes that reference itself, so the first button is positioned from the header.
            PdfPoint positionRightSidePanelButtons = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();
            canvas.AddText().RelativeToCanvas(positionRightSidePanelButtons.GetX(), positionRightSidePanelButtons.GetY())
                  .Append(mechanicsLanguage.Force.UppercaseFirst() + " " + defaultLanguage.Type)
                  .VerticalAlignment(VerticalAlignment.Baseline).SetBuildReference("RightSidePanelButtons")
                  .FontSize(16)
                  .Build();
        }
        private void NormalLineLoadButton() {
            // The Normal layer omits HideInView, so it starts visible. Like the other layers here,
            // it is built with HideInLayers.
            canvas.Layer
                  .Name("Normal").HideInLayers()
                  .Build();
            PdfPoint positionRightSidePanelButtons = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();
            // Width 30 and height 13 are shared by all three buttons. The button joins the Normal
            // layer only.
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(
                          positionRightSidePanelButtons.GetX(), positionRightSidePanelButtons.GetY())
                      .Width(30).Height(13).VerticalAlignment(VerticalAlignment.Baseline).SetBuildReference("RightSidePanelButtons")
                      .Description(mechanicsLanguage.NormalForce.UppercaseFirst())
                      .Icon(pdfIcons.LineLoadIcon.GetNameReference())
                      .AddToLayer("Normal")
                      .Build();
        }
        private void ShearLineLoadButton() {
            canvas.Layer
                  .Name("Shear").HideInLayers()
                  .Build();
            PdfPoint positionRightSidePanelButtons = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();
            // The layer and the button are linked only by the string "Shear", so both must use the
            // same spelling.
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(
                          positionRightSidePanelButtons.GetX(), positionRightSidePanelButtons.GetY())
                      .Width(30).Height(13).VerticalAlignment(VerticalAlignment.Baseline).SetBuildReference("RightSidePanelButtons")
                      .Description(mechanicsLanguage.ShearLoad.UppercaseFirst())
                      .Icon(pdfIcons.ShearLoadIcon.GetNameReference())
                      .AddToLayer("Shear")
                      .Build();
        }
        private void MomentLoadButton() {
            canvas.Layer
                  .Name("Moment").HideInLayers()
                  .Build();
            PdfPoint positionRightSidePanelButtons = pdfBuilder.ContinueCanvas().GetObjectPosition("RightSidePanelButtons").LeftLowerCorner();

            // The moment button uses the point-moment icon and joins the Moment layer, which
            // starts visible.
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(
                          positionRightSidePanelButtons.GetX(), positionRightSidePanelButtons.GetY())
                      .Width(30).Height(13).VerticalAlignment(VerticalAlignment.Baseline).SetBuildReference("RightSidePanelButtons")
                      .Description(mechanicsLanguage.Moment.UppercaseFirst())
                      .Icon(pdfIcons.PointMomentIcon.GetNameReference())
                      .AddToLayer("Moment")
                      .Build();
        }
    }
}
