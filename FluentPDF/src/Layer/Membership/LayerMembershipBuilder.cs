/*
 * Fluent front end that gathers a membership's visibility rule, layer names and name into the
 * fields it inherits from LayerMemberShip. Nothing reaches the PDF here: Build only registers the
 * object with LayerService, and the base class methods create the PDF membership later. Build
 * returns the canvas facade so the caller's canvas chain can continue.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Layer.Membership
{
    internal class LayerMembershipBuilder : LayerMemberShip, ILayerMembershipFacadeBuilder
    {
        private readonly ICanvasBuilderFacade canvasBuilderFacade;

        public LayerMembershipBuilder(ICanvasBuilderFacade canvasBuilderFacade, LayerService layerService) : base(layerService)
        {
            this.canvasBuilderFacade = canvasBuilderFacade;
        }

        /// <summary>
        /// Policy and expression are separate fields; if both are set, the expression takes
        /// precedence when the membership becomes a policy or an expression tree.
        /// </summary>
        public IAddLayerBuilder AllOn()
        {
            VisibilityPolicy = OCGVisibilityPolicy.AllOn;

            return this;
        }

        public IAddLayerBuilder AllOff()
        {
            VisibilityPolicy = OCGVisibilityPolicy.AllOff;

            return this;
        }

        public IAddLayerBuilder AnyOn()
        {
            VisibilityPolicy = OCGVisibilityPolicy.AnyOn;

            return this;
        }

        public IAddLayerBuilder AnyOff()
        {
            VisibilityPolicy = OCGVisibilityPolicy.AnyOff;

            return this;
        }

        public IAddLayerBuilder And()
        {
            VisibilityExpression = VisibilityExpression.And;

            return this;
        }

        public IAddLayerBuilder Or()
        {
            VisibilityExpression = VisibilityExpression.Or;

            return this;
        }

        public IAddLayerBuilder Not()
        {
            VisibilityExpression = VisibilityExpression.Not;

            return this;
        }

        public IAddLayerBuilder AddLayer(string layerName)
        {
            // Names are appended as given, duplicates included; whether each one is a layer or a
            // membership is settled only when the membership is added to the PDF.
            LayerNames.Add(layerName);

            return this;
        }

        public IAddLayerBuilder AddLayers(IEnumerable<string> inputLayerNames)
        {
            LayerNames.AddRange(inputLayerNames);

            return this;
        }

        public ILayerMembershipBuilder Name(string name)
        {
            LayerMembershipName = name;

            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            // A builder with neither layer names nor a name is dropped silently, so an empty chain
            // leaves LayerService unchanged.
            if (LayerNames.Any() || !string.IsNullOrEmpty(LayerMembershipName))
            {
                LayerService.AddLayerMembership(this);
            }

            return canvasBuilderFacade;
        }
    }
}
