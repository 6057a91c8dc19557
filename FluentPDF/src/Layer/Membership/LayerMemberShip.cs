/*
 * Turns a named set of layers, or of other memberships, into an iText PdfLayerMembership that
 * decides when content is visible. Without nesting, AddLayerToPdf sets a single visibility policy
 * and adds the named layers directly. When IsUsingExpression finds another membership among the
 * names, AddLayerToPdf(true) only creates a MemberShipExpression, and AddExpressions must be
 * called afterwards to fill it. The finished membership is also the base for tooltip memberships
 * that combine it with a tooltip layer.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Enum;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer.Membership
{
    internal class LayerMemberShip
    {
        protected readonly LayerService LayerService;
        /// <summary>
        /// Names may refer to layers or to other memberships; both are looked up through
        /// LayerService.
        /// </summary>
        protected readonly List<string> LayerNames = new List<string>();
        protected string LayerMembershipName;

        /// <summary>
        /// Created lazily by GetPdfLayerMembership or AddLayerToPdf, whichever runs first, and
        /// reused afterwards.
        /// </summary>
        private PdfLayerMembership layerMembership;

        protected OCGVisibilityPolicy VisibilityPolicy;
        protected VisibilityExpression VisibilityExpression;

        /// <summary>
        /// Set only in expression mode; null means the plain policy path was taken.
        /// </summary>
        private MemberShipExpression expression;

        public LayerMemberShip(LayerService layerService)
        {
            LayerService = layerService;
        }

        /// <summary>
        /// One name registered as a membership is enough to return true; plain layer names never
        /// make this true.
        /// </summary>
        public bool IsUsingExpression()
        {
            foreach (var layerName in LayerNames)
            {
                if (LayerService.GetLayerMembership(layerName) != null)
                {
                    return true;
                }
            }

            return false;
        }

        internal string GetName()
        {
            return LayerMembershipName;
        }

        internal PdfLayerMembership GetPdfLayerMembership()
        {
            if (layerMembership == null)
            {
                layerMembership = new PdfLayerMembership(LayerService.GetPdfCanvas().GetDocument());
            }

            return layerMembership;
        }

        /// <summary>
        /// Returns a new membership that shows a tooltip layer only when this membership is visible
        /// too. In expression mode, the existing expression and the tooltip layer are joined under
        /// And. Otherwise, the tooltip layer and all member layers go into one membership with
        /// AllOn, so every one must be on. That path needs layerMembership to exist, so
        /// AddLayerToPdf or GetPdfLayerMembership must have run first.
        /// </summary>
        public PdfLayerMembership CreateToolTipLayerMembership(PdfLayer toolTipLayer)
        {
            var toolTipLayerMembership = new PdfLayerMembership(LayerService.GetPdfCanvas().GetDocument());

            if (expression != null)
            {
                var andExpression = new PdfVisibilityExpression(PdfName.And);

                andExpression.AddOperand(expression.GetVisibilityExpression());
                andExpression.AddOperand(toolTipLayer);
                toolTipLayerMembership.SetVisibilityExpression(andExpression);

                return toolTipLayerMembership;
            }

            toolTipLayerMembership.AddLayer(toolTipLayer);

            foreach (var layer in layerMembership.GetLayers())
            {
                toolTipLayerMembership.AddLayer(layer);
            }

            toolTipLayerMembership.SetVisibilityPolicy(PdfName.AllOn);

            return toolTipLayerMembership;
        }

        public void AddLayerToPdf(bool useExpressions)
        {
            if (layerMembership == null)
            {
                layerMembership = new PdfLayerMembership(LayerService.GetPdfCanvas().GetDocument());
            }

            if (useExpressions)
            {
                // The expression object installs itself on layerMembership; operands are added
                // later by AddExpressions, which relies on this having run.
                expression = new MemberShipExpression(layerMembership, VisibilityPolicy, VisibilityExpression);

                return;
            }

            // Names that match no layer are skipped, and layers not yet built are built first,
            // before their PDF layer is added.
            layerMembership.SetVisibilityPolicy(VisibilityPolicyConverter());

            foreach (var layerName in LayerNames)
            {
                var layer = LayerService.GetLayerWithName(layerName);

                if (layer == null)
                {
                    continue;
                }

                if (!layer.IsBuild())
                {
                    layer.AddLayerToPdf();
                }

                layerMembership.AddLayer(layer.GetPdfLayer());
            }
        }

        public void AddExpressions()
        {
            expression.AddLayersToExpression(LayerService, LayerNames);
        }

        /// <summary>
        /// An And, Or or Not expression decides the result and VisibilityPolicy is ignored: Or()
        /// with AllOff set still gives AnyOn. Only None falls through to the policy mapping, where
        /// OCGVisibilityPolicy.None or any other unmapped value throws.
        /// </summary>
        private PdfName VisibilityPolicyConverter()
        {
            switch (VisibilityExpression)
            {
                case FluentPDF.Enum.VisibilityExpression.And:
                    return PdfName.AllOn;
                case FluentPDF.Enum.VisibilityExpression.Or:
                    return PdfName.AnyOn;
                case FluentPDF.Enum.VisibilityExpression.Not:
                    return PdfName.AllOff;
                case FluentPDF.Enum.VisibilityExpression.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"This VisibilityExpression {VisibilityExpression} is not supported.");
            }

            switch (VisibilityPolicy)
            {
                case OCGVisibilityPolicy.AllOn:
                    return PdfName.AllOn;
                case OCGVisibilityPolicy.AnyOn:
                    return PdfName.AnyOn;
                case OCGVisibilityPolicy.AnyOff:
                    return PdfName.AnyOff;
                case OCGVisibilityPolicy.AllOff:
                    return PdfName.AllOff;
                default:
                    throw new ArgumentOutOfRangeException($"This VisibilityPolicy {VisibilityPolicy} is not supported.");
            }
        }
    }
}
