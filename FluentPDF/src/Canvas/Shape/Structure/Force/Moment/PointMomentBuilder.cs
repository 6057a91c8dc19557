/*
 * Fluent builder that gathers a point moment's insertion point, rotation direction, value and
 * options into a PointMoment, then draws it when the canvas calls Create. Construct must run
 * first: it binds the canvas object, registers this builder with the canvas's point-moment
 * ForceCollector and creates the Action helper. The returned interfaces enforce the order
 * InsertionPoint, then ClockWise or CounterClockWise, then Value. That order matters because
 * InsertionPoint creates the PointMoment that every later setter writes into. Sizing, the bounding
 * box and drawing all pass the collector's AbsoluteForce as the maximum, so a moment's size
 * depends on the value the collector reports at that moment.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Layer;
using FluentPDF.Reference;

namespace FluentPDF.Canvas.Shape.Structure.Force.Moment
{
    internal class PointMomentBuilder
        : IPointMomentBuilder, IFluentInterface, ICanvasObject, IScaleCanvasObjects, IAbsoluteForce
    {
        private CanvasObject canvasObject;
        private ForceCollector forceCollector;
        /// <summary>
        /// Tooltip and link actions for this builder, exposed through the Action property and used
        /// by CreateAction.
        /// </summary>
        private FluentPDF.Action.Action<IPointMomentBuilder> action;
        private PointMoment pointMoment;
        /// <summary>
        /// Stays null unless AddMultiLeader is called. PointMoment.Create skips the leader in that
        /// case.
        /// </summary>
        private ForceMultiLeaderBuilder<IPointMomentBuilder> multiLeader;

        public IAction<IPointMomentBuilder> Action
        { 
            get { return action; }
        }
        
        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            // The offset is applied only inside InsertionPoint, so it affects points given after
            // this call and not a moment that already exists.
            canvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);

            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            canvasObject.OffsetFromOriginalOrigo = point.DeepCopy();
            return this;
        }

        public IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>> InsertionPoint(double x, double y)
        {
            // Scales the input by PointToMillimeter and then adds the offset. For example, with
            // offset (10, 0), the input (2, 3) becomes (2·PointToMillimeter + 10,
            // 3·PointToMillimeter).
            var insertionPoint = new PdfPoint(x, y)
                .Scale(Conversion.PointToMillimeter)
                .Translate(canvasObject.OffsetFromOriginalOrigo);
            // Each call replaces any earlier PointMoment, discarding the direction, value and
            // options set on it.
            pointMoment = new PointMoment(canvasObject.PdfBuilder, insertionPoint);
            return this;
        }

        public IValueBuilder<IPointMomentBuilder> ClockWise()
        {
            pointMoment.IsClockWise = true;
            return this;
        }

        public IValueBuilder<IPointMomentBuilder> CounterClockWise()
        {
            pointMoment.IsClockWise = false;
            return this;
        }

        public IPointMomentBuilder Value(double value)
        {
            // The sign is dropped here, so the rotation comes only from ClockWise or
            // CounterClockWise.
            pointMoment.AbsoluteValue = Math.Abs(value);
            return this;
        }

        public IPointMomentBuilder ReferenceForThis(string referenceName)
        {
            pointMoment.ReferenceForThis = referenceName;
            return this;
        }

        public IPointMomentBuilder Color(Enum.Color color)
        {
            pointMoment.Color = color;
            return this;
        }

        /// <summary>
        /// Returns the canvas builder so the fluent chain can continue with other shapes.
        /// </summary>
        public ICanvasBuilderFacade Build()
        {
            return canvasObject.CanvasBuilder;
        }

        public PdfPoint LeftLowerCorner()
        {
            // Besides returning the corner, this sets the moment's sizeScaled, which the arc
            // drawing reads.
            return pointMoment.LeftLowerCorner(forceCollector.AbsoluteForce());
        }

        public PdfPoint RightTopCorner()
        {
            return pointMoment.RightTopCorner(forceCollector.AbsoluteForce());
        }

        public IPointMomentBuilder AddToLayer(string layer)
        {
            pointMoment.LayerName = layer;
            return this;
        }

        public IForceMultiLeaderBuilder<IPointMomentBuilder> AddMultiLeader()
        {
            // A second call replaces the earlier leader. This unnamed form joins no no-overlap
            // group.
            multiLeader = new ForceMultiLeaderBuilder<IPointMomentBuilder>(canvasObject, this);
            return multiLeader;
        }

        public IForceMultiLeaderBuilder<IPointMomentBuilder> AddMultiLeader(string groupName)
        {
            multiLeader = new ForceMultiLeaderBuilder<IPointMomentBuilder>(canvasObject, this, groupName);
            return multiLeader;
        }

        public double AbsoluteForce()
        {
            return pointMoment.AbsoluteForce();
        }

        public void Create()
        {
            var layerService = canvasObject.GetLayerService();
            // The canvas builder offset and the collector maximum are read at draw time, not when
            // the moment was defined.
            pointMoment.Create(layerService.GetPdfCanvas(), layerService, canvasObject.CanvasBuilder.Offset,
                forceCollector.AbsoluteForce(), multiLeader);
        }

        public void SetGroup()
        {
            
        }

        public CloseToolTipLayer CreateAction()
        {
            // The clickable area is the moment's bounding box, computed with the collector maximum
            // current at this call.
            return action.CreateAction(canvasObject.CanvasBuilder.Page, LeftLowerCorner(), RightTopCorner(),
                canvasObject.GetLayerService(), pointMoment.LayerName, 6);
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.PointMomentBuilder;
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
            return pointMoment.LayerName;
        }

        public string GetGroupName()
        {
            return canvasObject.GroupName;
        }

        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            canvasObject = inputCanvasObject;
            // Registration happens once here, so the collector that supplies the maximum for
            // sizing also holds this builder.
            forceCollector = canvasObject.CanvasBuilder.Structure.ForceBuilderFacade.ForceCollectors.PointMomentValues;
            action = new FluentPDF.Action.Action<IPointMomentBuilder>(this, canvasObject);
            forceCollector.Add(this);
            return this;
        }

        public IPointMomentBuilder SetZIndex(int zIndex)
        {
            canvasObject.ZIndex = zIndex;
            return this;
        }

        public IPointMomentBuilder SetBuildReference(string referenceName)
        {
            canvasObject.BuildReference = referenceName;
            return this;
        }

        public void ScaleEverything(double scalingFactor)
        {
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            pointMoment.ScaleEverythingExceptFontSize(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            canvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            pointMoment.ScaleEverything(scalingFactor);
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
