/*
 * Draws support reactions on the PDF canvas as line loads. It splits them into reactions normal to
 * the edge and reactions parallel to it (shear), and hands each kind to its own canvas drawer.
 * SingleLoadCombination draws for whatever combination the selector already holds.
 * AllLoadCombinations selects each calculated combination in turn and puts its Guid string in
 * front of every layer name, so the drawings of different combinations stay apart. Two flags make
 * sure the hidden base layer and hide-layer button for each load kind are built once per Clear,
 * while layer memberships are added on every pass. The mutable layerName carries the current load
 * kind from a Create method into the layer helpers, so those helpers must run right after it is
 * set.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry.Builder.Plane;
using Common.Language.Mechanics;
using Domain.Rotation2D.Reactions;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Object.Load.Line;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasDimensionResults : IPrintLoadCombination<PdfCanvasDimensionResults>
    {
        #region Fields

        private readonly ILoadCombinationService loadCombinationService;

        private readonly IBuildingSelector buildingSelector;

        private readonly IPdfBuilder pdfBuilder;

        private readonly PdfIcons pdfIcons;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        private readonly PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis;

        private readonly PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis;

        /// <summary>
        /// Base layer name of the load kind being drawn. Each Create method sets it before calling
        /// the layer helpers, which read it.
        /// </summary>
        private string layerName;

        /// <summary>
        /// Stays true until the line-load layer and button have been built. Clear sets it back to
        /// true so the next run builds them again.
        /// </summary>
        private bool addLineLoadLayerButton;

        /// <summary>
        /// Same as the line-load flag, but for the shear-load layer and button.
        /// </summary>
        private bool addShearLoadLayerButton;

        /// <summary>
        /// Guid.Empty means single-combination mode. AddLayerMembership only adds the
        /// per-combination membership when this is not empty.
        /// </summary>
        private Guid loadCombinationGuid;

        /// <summary>
        /// Put in front of every layer name. It is empty in single mode, so the drawing layer is
        /// then just the base layer name.
        /// </summary>
        private string loadCombinationGuidString = "";

        #endregion Fields

        #region Constructors

        public PdfCanvasDimensionResults(ILoadCombinationService loadCombinationService, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfIcons pdfIcons, PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis, PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis)
        {
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfCanvasLoadNormalToAxis = pdfCanvasLoadNormalToAxis;
            this.pdfCanvasLoadParallelToAxis = pdfCanvasLoadParallelToAxis;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Clear leaves the Guid empty, so layer names carry no combination prefix and both buttons
        /// are built fresh.
        /// </summary>
        public void SingleLoadCombination()
        {
            this.Clear();
            this.CreateLoadsNormalToAxis();
            this.CreateLoadsParallelToAxis();
        }

        /// <summary>
        /// The loop does not restore the combination that was selected before it ran.
        /// </summary>
        public void AllLoadCombinations()
        {
            this.Clear();
            foreach (var loadCombination in this.loadCombinationService.GetAllCalculatedToPrint())
            {
                this.loadCombinationGuid = loadCombination.Guid;
                this.loadCombinationGuidString = this.loadCombinationGuid.ToString();
                // Must come before the Create calls, because they fetch reactions through this
                // same selector.
                this.buildingSelector.Loads.Set.LoadCombination(this.loadCombinationGuid);
                this.CreateLoadsNormalToAxis();
                this.CreateLoadsParallelToAxis();
            }
        }

        /// <summary>
        /// Returns this so calls can be chained, as IPrintLoadCombination requires.
        /// </summary>
        public PdfCanvasDimensionResults Clear()
        {
            this.addLineLoadLayerButton = true;
            this.addShearLoadLayerButton = true;
            this.loadCombinationGuid = Guid.Empty;
            this.loadCombinationGuidString = "";
            return this;
        }

        #endregion Public Methods

        #region Private Methods

        private void CreateLoadsNormalToAxis()
        {
            // ToList keeps the Any check and the loop from enumerating the source twice.
            var reactionNormalLoad2Ds = this.buildingSelector.GetReactions.GetAllNormalEdgeConnectionReactions().ToList();
            // With no reactions the method returns before any layer is made, and the button flag
            // stays true. A later combination that does have reactions will then build the button.
            if (!reactionNormalLoad2Ds.Any())
            {
                return;
            }

            this.layerName = "Reactions" + this.mechanicsLanguage.LineLoads.UppercaseFirst();

            this.AddLineLoadLayers();
            foreach (var reactionLoad2D in reactionNormalLoad2Ds)
            {
                // A reaction whose start equals its end has no length to draw along, so it is
                // skipped.
                if (reactionLoad2D.GetStartPoint().Equals(reactionLoad2D.GetEndPoint()))
                {
                    continue;
                }

                // The layer names here, prefix + layerName and prefix + layerName + "Tags", match
                // the membership names created in AddLayerMembership. In single mode the first
                // name is just the base layer.
                this.pdfCanvasLoadNormalToAxis
                    .SetLayer(this.loadCombinationGuidString + this.layerName)
                    .SetTagLayer(this.loadCombinationGuidString + this.layerName + "Tags")
                    .CreateReaction(reactionLoad2D);
            }
        }

        private void CreateLoadsParallelToAxis()
        {
            var reactionShearLoad2Ds = this.buildingSelector.GetReactions.GetAllShearEdgeConnectionReactions().ToList();
            if (!reactionShearLoad2Ds.Any())
            {
                return;
            }

            this.layerName = "Reactions" + this.mechanicsLanguage.ShearLoads.UppercaseFirst();

            this.AddShearLayersButton();
            foreach (var reactionLoad2D in reactionShearLoad2Ds)
            {
                if (reactionLoad2D.GetStartPoint().Equals(reactionLoad2D.GetEndPoint()))
                {
                    continue;
                }

                this.pdfCanvasLoadParallelToAxis
                    .SetLayer(this.loadCombinationGuidString + this.layerName)
                    .SetTagLayer(this.loadCombinationGuidString + this.layerName + "Tags")
                    .CreateReaction(reactionLoad2D);
            }
        }

        /// <summary>
        /// The button is built only once, but the memberships are added on every call, because
        /// their names change with each combination prefix.
        /// </summary>
        private void AddLineLoadLayers()
        {
            if (this.addLineLoadLayerButton)
            {
                this.AddLineLoadLayerButton();
                this.addLineLoadLayerButton = false;
            }

            this.AddLayerMembership();
        }

        private void AddShearLayersButton()
        {
            if (this.addShearLoadLayerButton)
            {
                this.AddShearLoadLayerButton();
                this.addShearLoadLayerButton = false;
            }

            this.AddLayerMembership();
        }

        /// <summary>
        /// Builds the hidden base layer named layerName, then a 30 by 13 toggle button for it,
        /// placed at the lower-left corner of the LeftSidePanel object.
        /// </summary>
        private void AddLineLoadLayerButton()
        {
            var pdfPoint = this.pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            this.pdfBuilder.ContinueCanvas().Layer
                               .Name(layerName)
                               .HideInLayers()
                               .Build();
            this.pdfBuilder.ContinueCanvas().AddHideLayerButton()
                .RelativeToCanvas(pdfPoint.GetX(), pdfPoint.GetY())
                .Width(30)
                .Height(13)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top)
                .SetBuildReference("LeftSidePanel")
                .Icon(this.pdfIcons.ReactionLoadIcon.GetNameReference())
                .Description((mechanicsLanguage.LineLoads.UppercaseFirst()) ?? "")
                .AddToLayer(this.layerName)
                .Build();
        }

        /// <summary>
        /// Same as the line-load button, but with the shear icon and the shear description.
        /// </summary>
        private void AddShearLoadLayerButton()
        {
            var pdfPoint = this.pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            this.pdfBuilder.ContinueCanvas().Layer
                               .Name(layerName)
                               .HideInLayers()
                               .Build();
            this.pdfBuilder.ContinueCanvas().AddHideLayerButton()
                .RelativeToCanvas(pdfPoint.GetX(), pdfPoint.GetY())
                .Width(30)
                .Height(13)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top)
                .SetBuildReference("LeftSidePanel")
                .Icon(this.pdfIcons.ShearLoadIcon.GetNameReference())
                .Description(mechanicsLanguage.ShearLoads.UppercaseFirst())
                .AddToLayer(this.layerName)
                .Build();
        }

        /// <summary>
        /// The tag membership lists the base layer and "ForceValues". With the PDF optional-content
        /// AllOn policy, tags show only while every listed layer is on, so hiding either layer
        /// hides the tags.
        /// </summary>
        private void AddLayerMembership()
        {
            var builder = this.pdfBuilder.ContinueCanvas().Layer
                .AddLayerMembership()
                    .Name(loadCombinationGuidString + layerName + "Tags")
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer("ForceValues");
            // In multi-combination mode the drawing layer becomes a membership over the base layer
            // and a layer named by the bare Guid string. Hiding the reaction kind or the
            // combination then hides the drawing.
            if (this.loadCombinationGuid != Guid.Empty)
            {
                this.pdfBuilder.ContinueCanvas().Layer
                    .AddLayerMembership()
                    .Name(loadCombinationGuidString + layerName)
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer(loadCombinationGuidString)
                    .Build();

                // The tag builder is built only after this point, so its membership also includes
                // the combination layer.
                builder.AddLayer(loadCombinationGuidString);
            }

            builder.Build();

        }

        #endregion Private Methods
    }
}
