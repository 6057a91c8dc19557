/*
 * Draws one shell element onto the shared PDF canvas, together with its rebar anchorages and bars.
 * Print fills the plane in a colour taken from the element's material when the mark is physical,
 * and green-yellow otherwise, and attaches a tooltip with the shell's information. RebarAnchorage
 * adds a hidden layer and a toggle button next to the "LeftSidePanel" object only when the
 * selector finds anchorages, but it asks the anchorage drawer to draw in every case. Print and
 * RebarAnchorage work on the canvas returned by pdfBuilder.ContinueCanvas, and AddBars passes
 * fixed flags to the bar drawer.
 */
using System;
using System.Linq;
using Domain.Language.ElementTypes;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using FluentPDF.Enum;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Element;
using PrefabPrint.Print.ElementInformation;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;

namespace PrefabPrint.Print.SingleElement.Shell
{
    public class PdfSingleElement
    {
        /// <summary>
        /// Supplies the localized name used both for the anchorage layer and for its button
        /// description.
        /// </summary>
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();

        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfCanvasBars pdfCanvasBars;
        private readonly PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage;
        private readonly PdfShellInformationText pdfShellInformationText;
        private readonly PdfIcons pdfIcons;

        public PdfSingleElement(
            IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder,
            PdfCanvasBars pdfCanvasBars,
            PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage,
            PdfShellInformationText pdfShellInformationText,
            PdfIcons pdfIcons
            )
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfCanvasBars = pdfCanvasBars;
            this.pdfCanvasRebarAnchorage = pdfCanvasRebarAnchorage;
            this.pdfShellInformationText = pdfShellInformationText;
            this.pdfIcons = pdfIcons;
        }

        public void Print(IElementDefinition<ICoverMark> shell)
        {
            // Fallback colour, kept for marks that are not physical.
            var color = Color.GreenYellow;
            if (shell.Mark.IsPhysical())
            {
                // The shell is cast to a slab mark to reach its Material key, which is looked up
                // in the repository. The material's type then picks the fill colour.
                var material = unitOfWork.MaterialRepository.Get(shell.CastElementDefinition<ISlabMark>().Mark.Material);
                color = PdfMaterial.Color(material.MaterialType);
            }

            // Null is passed as the fourth argument, and the tooltip text is built with
            // Guid.Empty.
            PdfCanvasGeometry.DrawPlaneElements(pdfBuilder.ContinueCanvas(), shell, color, null,
                pdfShellInformationText.ShellInformationToolTip(shell.CastElementDefinition<ISlabMark>(), Guid.Empty));
        }

        public void RebarAnchorage()
        {
            // The layer and its button are only created when anchorages exist, while
            // CreateRebarAnchorages below runs either way.
            if (buildingSelector.Bars().GetRebarAnchorage().Any())
            {
                var rebarAnchorageName = elementTypesLanguage.Anchorages;
                // The button is placed at the lower-left corner of the "LeftSidePanel" object, so
                // that object must already be on the canvas.
                var buttonPosition = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();

                var canvas = pdfBuilder.ContinueCanvas();
                // The layer starts hidden and is listed under the same name that the button's
                // AddToLayer uses, which ties the button to this layer.
                canvas.Layer.Name(rebarAnchorageName).HideInLayers().Build();
                canvas.AddHideLayerButton().RelativeToCanvas(buttonPosition.GetX(), buttonPosition.GetY()).Width(30.0).Height(13).VerticalAlignment(VerticalAlignment.Bottom)
                        .SetBuildReference("LeftSidePanel").Icon(pdfIcons.RebarIcon.GetNameReference()).Description(rebarAnchorageName).AddToLayer(rebarAnchorageName).Build();
            }

            pdfCanvasRebarAnchorage.CreateRebarAnchorages(true);
        }

        public void AddBars()
        {
            // All three bar-drawing flags are passed as true.
            pdfCanvasBars.CreateBars(true, true, true);
        }
    }
}
