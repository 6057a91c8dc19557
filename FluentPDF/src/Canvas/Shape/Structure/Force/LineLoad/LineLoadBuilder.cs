/*
 * A fluent builder that collects a line load's endpoints, values, colours, tension flags, layer
 * and reference into a LineLoadForce, then draws it. Construct must run first: it binds the canvas
 * object, creates the Action and registers this builder with the shared line-load ForceCollector.
 * StartPoint creates the LineLoadForce, so every setter that writes to lineLoad needs StartPoint
 * called before it. The bounding corners are computed by the LineLoadForce against the collector's
 * AbsoluteForce, so they depend on every registered line load, not only this one. Create hands the
 * layer canvas, the canvas offset and the optional multileader to LineLoadForce.Create.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Enum;
using FluentPDF.Layer;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineLoad
{
    internal class LineLoadBuilder : ILineLoadBuilder, IAbsoluteForce, ICanvasObject
    {
        private CanvasObject canvasObject;
        /// <summary>
        /// Shared collector for line-load values, taken from the structure's force facade in
        /// Construct; this builder adds itself to it there.
        /// </summary>
        private ForceCollector forceCollector;
        private FluentPDF.Action.Action<ILineLoadBuilder> action;

        /// <summary>
        /// Stays null until StartPoint runs, and every setter below writes through it.
        /// </summary>
        private LineLoadForce lineLoad;
        private ForceMultiLeaderBuilder<ILineLoadBuilder> multiLeader;

        public IAction<ILineLoadBuilder> Action => action;

        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            // Replaces the offset rather than adding to it, and only points set afterwards see it,
            // because StartPoint and EndPoint apply it when they are called.
            canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            canvasObject.OffsetFromOriginalOrigo = point;
            return this;
        }

        public IEndPointBuilder<ILineLoadBuilder> StartPoint(double x, double y)
        {
            // Each call builds a fresh LineLoadForce, so values, colours and flags set before a
            // repeated StartPoint are lost. Coordinates are scaled from points to millimetres
            // first, then shifted by the current offset.
            this.lineLoad = new LineLoadForce(canvasObject.PdfBuilder, new PdfPoint(x, y).Scale(Conversion.PointToMillimeter).Translate(canvasObject.OffsetFromOriginalOrigo));
            return this;
        }

        public ILineLoadBuilder EndPoint(double x, double y)
        {
            this.lineLoad.EndPoint = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter).Translate(canvasObject.OffsetFromOriginalOrigo);
            return this;
        }

        public ILineLoadBuilder Color(FluentPDF.Enum.Color color)
        {
            this.lineLoad.Color = color;
            return this;
        }

        public ILineLoadBuilder StartValue(double value)
        {
            this.lineLoad.StartValue = value;
            return this;
        }

        public ILineLoadBuilder EndValue(double value)
        {
            this.lineLoad.EndValue = value;
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        public ILineLoadBuilder IsStartValueTension(bool isStartValueTension = false)
        {
            this.lineLoad.IsStartValueTension = isStartValueTension;
            return this;
        }

        public ILineLoadBuilder IsEndValueTension(bool isEndValueTension = false)
        {
            this.lineLoad.IsEndValueTension = isEndValueTension;
            return this;
        }

        public ILineLoadBuilder CompressionColor(Enum.Color color)
        {
            this.lineLoad.CompressionColor = color;
            return this;
        }

        public ILineLoadBuilder TensionColor(Enum.Color color)
        {
            this.lineLoad.TensionColor = color;
            return this;
        }

        public ILineLoadBuilder AddReactionEqualActionIcon(Boolean reactionEqualActionICon = true)
        {
            lineLoad.AddReactionEqualActionICon = reactionEqualActionICon;
            return this;
        }

        public ILineLoadBuilder ReferenceForThis(string referenceName)
        {
            lineLoad.ReferenceForThis = referenceName;
            return this;
        }

        public PdfPoint LeftLowerCorner()
        {
            // The extent is computed from the value the collector reports over all registered line
            // loads, so adding another line load can change this builder's corners.
            return lineLoad.LeftLowerCorner(this.forceCollector.AbsoluteForce());
        }

        public PdfPoint RightTopCorner()
        {
            return lineLoad.RightTopCorner(this.forceCollector.AbsoluteForce());
        }

        public ILineLoadBuilder AddToLayer(string layer)
        {
            this.lineLoad.LayerName = layer;
            return this;
        }

        public IForceMultiLeaderBuilder<ILineLoadBuilder> AddMultiLeader()
        {
            // Replaces any earlier multileader; Create passes this field on, and it is null if
            // neither overload was called.
            multiLeader = new ForceMultiLeaderBuilder<ILineLoadBuilder>(canvasObject, this);
            return this.multiLeader;
        }

        public IForceMultiLeaderBuilder<ILineLoadBuilder> AddMultiLeader(string groupName)
        {
            multiLeader = new ForceMultiLeaderBuilder<ILineLoadBuilder>(canvasObject, this, groupName);
            return this.multiLeader;
        }

        public double AbsoluteForce()
        {
            return lineLoad.AbsoluteForce();
        }

        public void Create()
        {
            LayerService layerService = canvasObject.GetLayerService();

            // The canvas offset is applied at draw time inside LineLoadForce.Create, separately
            // from the per-object offset applied when the points were set.
            this.lineLoad.Create(layerService.GetPdfCanvas(), layerService, canvasObject.CanvasBuilder.Offset, multiLeader);
        }

        public void SetGroup()
        {
        }

        public CloseToolTipLayer CreateAction()
        {
            // The tooltip area is the box from the two corners above, drawn in the line load's own
            // layer.
            return action.CreateAction(canvasObject.CanvasBuilder.Page, this.LeftLowerCorner(), this.RightTopCorner(), canvasObject.GetLayerService(), this.lineLoad.LayerName, 6);
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.LineLoadBuilder;
        }

        public long GetZIndex()
        {
            // Ranks by the PointForceBuilder canvas type rather than LineLoadBuilder, so line
            // loads share the point-force z-index band.
            return CanvasType.PointForceBuilder.GetZIndex(canvasObject.ZIndex);
        }

        public ILineLoadBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
        }

        public string GetReferenceName()
        {
            return canvasObject.BuildReference;
        }

        public string GetLayerName()
        {
            return lineLoad.LayerName;
        }

        public string GetGroupName()
        {
            return canvasObject.GroupName;
        }

        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            this.canvasObject = inputCanvasObject;
            this.forceCollector = canvasObject.CanvasBuilder.Structure.ForceBuilderFacade.ForceCollectors.LineLoadValues;
            this.action = new FluentPDF.Action.Action<ILineLoadBuilder>(this, canvasObject);

            // Registration makes this builder's AbsoluteForce part of the value the collector
            // reports to the corner methods.
            forceCollector.Add(this);
            return this;
        }

        public ILineLoadBuilder SetZIndex(int zIndex)
        {
            this.canvasObject.ZIndex = zIndex;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            // Scales the stored per-object offset and leaves scaling of the geometry and font size
            // to the LineLoadForce.
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            this.lineLoad.ScaleEverything(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            // Same as ScaleEverything except that the LineLoadForce keeps its font size.
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            this.lineLoad.ScaleEverythingExceptFontSize(scalingFactor);
        }
    }
}
