/*
 * A fluent builder for a toggle button that shows or hides PDF layers, storing each setting in
 * fields inherited from ButtonToggleLayerCreator. Position calls such as RelativeToPage or HereAt
 * set the lower-left corner, Width and then Height set the size, and the remaining calls choose
 * styles, icon, description and the layers to switch. SetGroup must run before Create, because it
 * creates the visible layer and its "EyeSlashed" partner that Create draws into and ties the
 * actions to. Create then hands the canvas builder's offset to the base class, which does the
 * drawing.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.Canvas.Content.ButtonToggle.Content;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Text.Style;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    internal class ButtonToggleLayerBuilder : ButtonToggleLayerCreator, IButtonToggleLayerBuilder, ICanvasObject
    {
        /// <summary>
        /// Shared position state: the offset, z-index, reference and group name live here, not in
        /// this class's own fields.
        /// </summary>
        private readonly CanvasObject canvasObject;
        internal ButtonToggleLayerBuilder(CanvasObject canvasObject, List<string> namesOfLayersToToggle) : base(canvasObject, namesOfLayersToToggle)
        {
            this.canvasObject = canvasObject;
        }
        public IButtonBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
        }

        public IButtonBuilder Icon(string imageFromStream)
        {
            ImageFromStream = imageFromStream;
            return this;
        }

        public ITextStyleBuilder<IButtonBuilder> VisibleStyle => new TextStyleBuilder<IButtonBuilder>(this, VisibleStyleObject);

        public ITextStyleBuilder<IButtonBuilder> HiddenStyle => new TextStyleBuilder<IButtonBuilder>(this, HiddenStyleObject);

        /// <summary>
        /// Sets the offset that later position calls add to the corner, so it has to be called
        /// before RelativeToPage, HereAt or RelativeToCanvas to have any effect.
        /// </summary>
        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            canvasObject.OffsetFromOriginalOrigo = point;
            return this;
        }

        public IButtonBuilder AddLayerToHide(string layerNameToHide)
        {
            LayersToHide.Add(layerNameToHide);
            return this;
        }

        public IButtonBuilder AddLayerToShowOnHide(string layerToShowOnHide)
        {
            LayersToShowOnHide.Add(layerToShowOnHide);
            return this;
        }

        public IButtonBuilder Description(string text)
        {
            ButtonDescription = text;
            return this;
        }
        public IButtonBuilder Icon(IBlockElement inputIcon)
        {
            ButtonIcon = inputIcon;
            return this;
        }
        /// <summary>
        /// Replaces Size with the width and a zero height, both multiplied by
        /// Conversion.PointToMillimeter. Height then adds to this point, so Width has to come
        /// first.
        /// </summary>
        public IHeightBuilder<IButtonBuilder> Width(double inputWidth)
        {
            Size = new PdfPoint(inputWidth * Conversion.PointToMillimeter, 0);
            return this;
        }
        public IButtonBuilder Height(double height)
        {
            Size.Add(new PdfPoint(0, height * Conversion.PointToMillimeter));
            return this;
        }
        /// <summary>
        /// Computed the same way as RelativeToCanvas: the coordinates are scaled by
        /// Conversion.PointToMillimeter and then shifted by the current offset.
        /// </summary>
        public IWidthBuilder<IHeightBuilder<IButtonBuilder>> RelativeToPage(double x, double y)
        {
            LowerLeftCorner = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        /// <summary>
        /// The y value comes from the page's current vertical cursor, so the button lands at the
        /// current writing position.
        /// </summary>
        public IWidthBuilder<IHeightBuilder<IButtonBuilder>> HereAt(double x)
        {
            LowerLeftCorner = new PdfPoint(x, canvasObject.PdfBuilder.Get.YCursorPositionPage()).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }
        public IWidthBuilder<IHeightBuilder<IButtonBuilder>> RelativeToCanvas(double x, double y)
        {
            LowerLeftCorner = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter).Add(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }
        /// <summary>
        /// Marking the layer as set stops CreateLayers from building one, so a layer with this name
        /// must already be known to the layer service.
        /// </summary>
        public IButtonBuilder AddToLayer(string inputLayer)
        {
            LayerName = inputLayer;
            LayerIsSet = true;
            return this;
        }
        /// <summary>
        /// Only returns to the canvas builder. Nothing is drawn until SetGroup and Create run.
        /// </summary>
        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        public void Create()
        {
            Create(canvasObject.CanvasBuilder.Offset);
        }

        public void SetGroup()
        {
            CreateLayers();
        }

        /// <summary>
        /// A toggle button has no tooltip-closing action, so null is returned.
        /// </summary>
        public CloseToolTipLayer CreateAction()
        {
            return null;
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.ButtonToggleLayerBuilder;
        }

        public long GetZIndex()
        {
            return CanvasType.PointForceBuilder.GetZIndex(canvasObject.ZIndex);
        }

        public string GetReferenceName()
        {
            return canvasObject.BuildReference;
        }

        public string GetLayerName()
        {
            return LayerName;
        }

        public string GetGroupName()
        {
            return canvasObject.GroupName;
        }

        public IButtonBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        /// <summary>
        /// The button is built from its CanvasObject in the constructor, so nothing is left to do.
        /// </summary>
        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            return this;
        }

        /// <summary>
        /// Only the translation offset is scaled. Size and corner are left unchanged.
        /// </summary>
        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
        }

        public IButtonBuilder VerticalAlignment(FluentPDF.Enum.VerticalAlignment verticalAlignment)
        {
            VerticalAlignmentButton = verticalAlignment;
            return this;
        }

        /// <summary>
        /// Without AddToLayer, LayerName is the random GUID from the base class, and a fresh layer
        /// is created under that name that is hidden from the layers panel and not printed. The
        /// partner layer gets the same name plus "EyeSlashed" and the same parent. It starts hidden
        /// whenever the visible layer is shown, so only one of the pair is on at a time, and each
        /// toggle swaps them.
        /// </summary>
        private void CreateLayers()
        {
            if (!LayerIsSet)
            {
                canvasObject.CanvasBuilder.Layer.Name(LayerName).HideInLayers().DoNotPrintLayer().Build();
            }
            VisibleLayer = canvasObject.GetLayerService().GetLayerWithName(LayerName);
            var hiddenLayerBuilder = canvasObject.CanvasBuilder.Layer.Name(LayerName + "EyeSlashed").HideInLayers().DoNotPrintLayer();
            if (VisibleLayer.GetParent() != null)
            {
                hiddenLayerBuilder.AddAsChildToLayerWithName(VisibleLayer.GetParent().GetName());
            }
            if (VisibleLayer.IsLayerVisible())
            {
                hiddenLayerBuilder.HideInView();
            }
            hiddenLayerBuilder.Build();
            HiddenLayer = canvasObject.GetLayerService().GetLayerWithName(LayerName + "EyeSlashed");
        }
    }
}
