/*
 * Builds the iText visibility expression tree for a membership that uses expressions. The
 * constructor picks the root operator, adds a nested group for the Off policies or the Not
 * expression, and installs the root on the given PdfLayerMembership. AddLayersToExpression later
 * adds each named layer, or another membership's expression, as an operand. LayerMemberShip reads
 * the root back through GetVisibilityExpression to join it with tooltip layers.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Enum;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer.Membership
{
    // ReSharper disable once IdentifierTypo
    internal class MemberShipExpression
    {
        private readonly PdfVisibilityExpression expression;
        /// <summary>
        /// Nested group under the root, or null when operands go straight to the root.
        /// </summary>
        private PdfVisibilityExpression offExpression;

        public MemberShipExpression(PdfLayerMembership layerMembership, OCGVisibilityPolicy visibilityPolicy, VisibilityExpression visibilityExpression)
        {
            // An explicit expression wins and only None lets the policy choose; for example, AnyOn
            // with None gives an Or root.
            expression = InitialiseExpression(visibilityPolicy, visibilityExpression);

            AddOffExpressions(visibilityPolicy);

            // With Not and no group from the policy, an Or group is added so that Not(Or(a, b))
            // holds only when every operand is off. If a policy already added a group, that group
            // is the one negated.
            if (visibilityExpression == VisibilityExpression.Not && offExpression == null)
            {
                offExpression = Or();
                expression.AddOperand(offExpression);
            }

            layerMembership.SetVisibilityExpression(expression);
        }

        public void AddLayersToExpression(LayerService layerService, List<string> layerNames)
        {
            // For the Off policies and the Not expression, operands go into the nested group so the
            // root Not negates the whole group.
            var addOperandToExpression = offExpression ?? expression;

            // Each name is tried first as a layer, then as a membership, whose own expression is
            // nested as a sub-tree; names that match neither are skipped.
            foreach (var layerName in layerNames)
            {
                var layer = layerService.GetLayerWithName(layerName);

                if (layer != null)
                {
                    addOperandToExpression.AddOperand(layer.GetPdfLayer());
                }
                else
                {
                    var membership = layerService.GetLayerMembership(layerName);

                    if (membership != null)
                    {
                        addOperandToExpression.AddOperand(membership.GetPdfLayerMembership().GetVisibilityExpression());
                    }
                }
            }
        }

        public PdfVisibilityExpression GetVisibilityExpression()
        {
            return expression;
        }

        private static PdfVisibilityExpression InitialiseExpression(OCGVisibilityPolicy visibilityPolicy, VisibilityExpression visibilityExpression)
        {
            return visibilityExpression switch
                   {
                       VisibilityExpression.And => And(),
                       VisibilityExpression.Or => Or(),
                       VisibilityExpression.Not => Not(),
                       VisibilityExpression.None => visibilityPolicy switch
                                                    {
                                                        OCGVisibilityPolicy.AllOn => And(),
                                                        OCGVisibilityPolicy.AnyOn => Or(),
                                                        OCGVisibilityPolicy.AnyOff => Not(),
                                                        OCGVisibilityPolicy.AllOff => Not(),
                                                        OCGVisibilityPolicy.None => throw new ArgumentOutOfRangeException("No visiblity set"),
                                                        _ => throw new ArgumentOutOfRangeException($"Error missing case OCGVisibilityPolicy {visibilityPolicy}")
                                                    },
                       _ => throw new ArgumentOutOfRangeException($"Error missing case VisibilityExpression {visibilityExpression}")
                   };
        }

        /// <summary>
        /// With no explicit expression, both Off policies get a Not root with a group under it.
        /// AllOff nests Or, so Not(Or(a, b)) is true only when a and b are both off; AnyOff nests
        /// And, so Not(And(a, b)) is true when at least one is off. The On policies and None need
        /// no group.
        /// </summary>
        private void AddOffExpressions(OCGVisibilityPolicy visibilityPolicy)
        {
            switch (visibilityPolicy)
            {
                case OCGVisibilityPolicy.None:
                case OCGVisibilityPolicy.AllOn:
                case OCGVisibilityPolicy.AnyOn:
                    return;
                case OCGVisibilityPolicy.AllOff:
                    offExpression = Or();
                    break;
                case OCGVisibilityPolicy.AnyOff:
                    offExpression = And();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(visibilityPolicy), visibilityPolicy, "Not supported");
            }

            // The group is attached while still empty; AddLayersToExpression fills it later.
            expression.AddOperand(offExpression);
        }

        private static PdfVisibilityExpression And()
        {
            return new PdfVisibilityExpression(PdfName.And);
        }

        private static PdfVisibilityExpression Or()
        {
            return new PdfVisibilityExpression(PdfName.Or);
        }

        private static PdfVisibilityExpression Not()
        {
            return new PdfVisibilityExpression(PdfName.Not);
        }
    }
}
