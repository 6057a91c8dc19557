/*
 * Draws the line loads, shear loads and line moments of the current building selection onto the
 * PDF canvas. Each kind gets its own optional content layer, a hide-layer button in the left side
 * panel and layer memberships that tie its tags to the force values layer. Create draws the loads
 * of whatever load combination the selector currently holds. AllLoadCombinations instead walks
 * every combination returned for printing, switches the selector to it and draws again, prefixing
 * layer names with that combination's id. The kind being drawn is passed from each drawing method
 * to the layer helpers through the shared layerName field.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Interfaces.Common;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Object.Load.Line;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasLineLoads : IClear<PdfCanvasLineLoads>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfIcons pdfIcons;
        private readonly PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis;
        private readonly PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis;
        private readonly PdfCanvasMomentParallelToAxis pdfCanvasMomentParallelToAxis;

        /// <summary>
        /// Shared between the three drawing methods and the layer helpers; each drawing method
        /// overwrites it before calling the helpers, so the helpers always build layers for the
        /// kind currently being drawn.
        /// </summary>
        private string layerName;
        /// <summary>
        /// While true, the next batch of that kind still needs its hide-layer button; each flag is
        /// set false once its button is built, so there is one button per kind until Clear runs
        /// again.
        /// </summary>
        private bool addLineLoadLayerButton;
        private bool addShearLoadLayerButton;
        private bool addMomentLoadLayerButton;
        /// <summary>
        /// Guid.Empty means no combination prefix, so layer names are used bare; the string copy is
        /// what gets prepended to layer names.
        /// </summary>
        private Guid loadCombinationGuid;
        private string loadCombinationGuidString;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfCanvasLineLoads(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, IBuildingSelector buildingSelector, PdfIcons pdfIcons, PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis, PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis, PdfCanvasMomentParallelToAxis pdfCanvasMomentParallelToAxis)
        {
            // Sets the button flags to true and the id to empty before the dependencies are
            // stored, so a fresh instance is ready for Create.
            Clear();
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.pdfIcons = pdfIcons;
            this.pdfCanvasLoadNormalToAxis = pdfCanvasLoadNormalToAxis;
            this.pdfCanvasLoadParallelToAxis = pdfCanvasLoadParallelToAxis;
            this.pdfCanvasMomentParallelToAxis = pdfCanvasMomentParallelToAxis;
        }

        /// <summary>
        /// Does not call Clear, so it reuses any combination id and button flags left from an
        /// earlier call.
        /// </summary>
        public void Create()
        {
            CreateLoadsNormalToAxis();
            CreateLoadsParallelToAxis();
            CreateMomentsParallelToAxis();
        }

        public void AllLoadCombinations()
        {
            // Resets the id and re-arms all three buttons, so each kind gets one button across the
            // whole loop no matter how many combinations contain it.
            Clear();
            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                loadCombinationGuid = loadCombination.Guid;
                loadCombinationGuidString = loadCombinationGuid.ToString();
                // Must run before the Create calls, because they read their loads from the
                // selector's current combination.
                buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
                CreateLoadsNormalToAxis();
                CreateLoadsParallelToAxis();
                CreateMomentsParallelToAxis();
            }
        }

        private void CreateLoadsNormalToAxis()
        {
            // Materialized once so Any and the loop below do not query the selector twice.
            var lineLoadsNormalToAxis = buildingSelector.Loads.Get.LineLoadsNormalToAxis().ToList();
            layerName = mechanicsLanguage.LineLoads.UppercaseFirst();
            // Layers and button are added whenever any load exists, even if every load is later
            // skipped as zero-length.
            if (lineLoadsNormalToAxis.Any())
            {
                AddLineLoadLayers();
            }
            foreach (var loadNormalToAxis in lineLoadsNormalToAxis)
            {
                // A load whose start point equals its end point has no length and is not drawn.
                if (!loadNormalToAxis.GetStartPoint().Equals(loadNormalToAxis.GetEndPoint()))
                {
                    // With combination id g, drawing goes to layer g followed by the layer name
                    // and tags go to the same name plus "Tags"; with no combination, g is empty
                    // and the bare names are used.
                    pdfCanvasLoadNormalToAxis
                        .SetLayer(loadCombinationGuidString + layerName)
                        .SetTagLayer(loadCombinationGuidString + layerName + "Tags")
                        .Create(loadNormalToAxis);
                }
            }
        }

        private void CreateLoadsParallelToAxis()
        {
            var shearLoadsParallelToAxis = buildingSelector.Loads.Get.LineLoads2DParallelToAxis().ToList();
            layerName = mechanicsLanguage.ShearLoads.UppercaseFirst();
            if (shearLoadsParallelToAxis.Any())
            {
                AddShearLoadLayers();
            }
            foreach (var loadParallelToAxis in shearLoadsParallelToAxis)
            {
                if (!loadParallelToAxis.GetStartPoint().Equals(loadParallelToAxis.GetEndPoint()))
                {
                    pdfCanvasLoadParallelToAxis
                        .SetLayer(loadCombinationGuidString + layerName)
                        .SetTagLayer(loadCombinationGuidString + layerName + "Tags")
                        .Create(loadParallelToAxis);
                }
            }
        }

        private void CreateMomentsParallelToAxis()
        {
            var momentLoadsParallelToAxis = buildingSelector.Loads.Get.LineMoments2DParallelToAxis().ToList();
            // A fixed name rather than a translated one; the translated text is used only as the
            // button's description.
            layerName = "LMoments";
            if (momentLoadsParallelToAxis.Any())
            {
                AddMomentLoadLayers();
            }
            foreach (var momentParallelToAxis in momentLoadsParallelToAxis)
            {
                if (!momentParallelToAxis.GetStartPoint().Equals(momentParallelToAxis.GetEndPoint()))
                {
                    // Unlike the other two drawers, this one takes the layer and tag-layer names
                    // as arguments instead of through setters.
                    pdfCanvasMomentParallelToAxis
                        .Create(momentParallelToAxis, loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags");
                }
            }
        }

        private void AddLineLoadLayers()
        {
            // Checks the flag so a kind seen in several combinations still gets one button.
            if (addLineLoadLayerButton)
            {
                AddLineLoadLayerButton();
                addLineLoadLayerButton = false;
            }
            AddLayerMembership();
        }

        private void AddShearLoadLayers()
        {
            if (addShearLoadLayerButton)
            {
                AddShearLoadLayerButton();
                addShearLoadLayerButton = false;
            }
            AddLayerMembership();
        }

        private void AddMomentLoadLayers()
        {
            if (addMomentLoadLayerButton)
            {
                AddMomentLoadLayerButton();
                addMomentLoadLayerButton = false;
            }
            AddLayerMembership();
        }

        private void AddLineLoadLayerButton()
        {
            // The button is placed relative to the lower left corner of the object named
            // "LeftSidePanel", which must already exist on the canvas.
            var position = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            // The layer named after the kind is created but kept out of the viewer's layer list,
            // so it is switched only through the button added to it below.
            pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInLayers().Build();
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(position.GetX(), position.GetY())
                .Width(20).Height(13).VerticalAlignment(VerticalAlignment.Bottom)
                .SetBuildReference("LeftSidePanel")
                .Icon(pdfIcons.LineLoadIcon.GetNameReference()).Description(layerName)
                .AddToLayer(layerName).Build();
        }

        private void AddShearLoadLayerButton()
        {
            var position = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInLayers().Build();
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(position.GetX(), position.GetY())
                .Width(15).Height(13).VerticalAlignment(VerticalAlignment.Bottom)
                .SetBuildReference("LeftSidePanel")
                .Icon(pdfIcons.ShearLoadIcon.GetNameReference()).Description(layerName)
                .AddToLayer(layerName).Build();
        }

        private void AddMomentLoadLayerButton()
        {
            var position = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInLayers().Build();
            pdfBuilder.ContinueCanvas().AddHideLayerButton().RelativeToCanvas(position.GetX(), position.GetY())
                .Width(15).Height(13).VerticalAlignment(VerticalAlignment.Bottom)
                .SetBuildReference("LeftSidePanel")
                .Icon(pdfIcons.LineLoadIcon.GetNameReference()).Description(mechanicsLanguage.LineMoments.UppercaseFirst())
                .AddToLayer(layerName).Build();
        }

        private void AddLayerMembership()
        {
            // Keeps the string in step with the id; when the id is empty, the string stays as it
            // was.
            if (loadCombinationGuid != Guid.Empty)
            {
                loadCombinationGuidString = loadCombinationGuid.ToString();
            }
            // Tag content shows only while the kind's layer and "ForceValues" are both on, as the
            // AllOn policy requires every listed layer to be on.
            var addLayerBuilder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(loadCombinationGuidString + layerName + "Tags")
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("ForceValues");
            // With a combination, the drawing membership and the tag membership also depend on the
            // combination's own layer, so hiding a combination hides its loads; with none, drawing
            // goes straight into the kind's layer.
            if (loadCombinationGuid != Guid.Empty)
            {
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name($"{loadCombinationGuid}{layerName}")
                    .AllOn().AddLayer(layerName).AddLayer(loadCombinationGuidString).Build();
                addLayerBuilder.AddLayer(loadCombinationGuidString);
            }
            addLayerBuilder.Build();
        }

        public PdfCanvasLineLoads Clear()
        {
            // Empty layer name and id mean a later Create without AllLoadCombinations draws into
            // unprefixed layers.
            layerName = "";
            addLineLoadLayerButton = true;
            addShearLoadLayerButton = true;
            addMomentLoadLayerButton = true;
            loadCombinationGuid = Guid.Empty;
            loadCombinationGuidString = "";
            return this;
        }

    }
}
