/*
 * Writes each edge connection into the StruXML model as a point support group through the fluent
 * builder. For every connection it first sets the GUID, name and detach type. It then sets the
 * negative and positive stiffness for motion and rotation along each local axis, and only those
 * plastic limits that are below one million. Finally it calls Build, so every optional limit must
 * be attached before that call. An empty sequence writes nothing.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Fluent.StruXML;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace PrefabPrint.StruXML.EdgeConnection
{
    public class EdgeConnectionStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;

        public EdgeConnectionStruXMLBuilder(IFluentStruXML fluentStruXML)
        {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddEdgeConnections(IEnumerable<IEdgeConnection> edgeConnections)
        {
            foreach (var edgeConnection in edgeConnections)
            {
                // All twelve stiffness values are written unconditionally, negative before
                // positive for each axis. The builder kept from this chain receives the optional
                // plastic limits below.
                var builder = fluentStruXML.AddSupport().DefinePointSupportGroup()
                    .SetGuid(edgeConnection.Guid)
                    .SetName(edgeConnection.Name)
                    .Detach(ConvertDetachType(edgeConnection.Detach))
                    .MotionXNegative(edgeConnection.Stiffnesses.MovingLocalX.Negative)
                    .MotionXPositive(edgeConnection.Stiffnesses.MovingLocalX.Positive)
                    .MotionYNegative(edgeConnection.Stiffnesses.MovingLocalY.Negative)
                    .MotionYPositive(edgeConnection.Stiffnesses.MovingLocalY.Positive)
                    .MotionZNegative(edgeConnection.Stiffnesses.MovingLocalZ.Negative)
                    .MotionZPositive(edgeConnection.Stiffnesses.MovingLocalZ.Positive)
                    .RotationXNegative(edgeConnection.Stiffnesses.RotationLocalX.Negative)
                    .RotationXPositive(edgeConnection.Stiffnesses.RotationLocalX.Positive)
                    .RotationYNegative(edgeConnection.Stiffnesses.RotationLocalY.Negative)
                    .RotationYPositive(edgeConnection.Stiffnesses.RotationLocalY.Positive)
                    .RotationZNegative(edgeConnection.Stiffnesses.RotationLocalZ.Negative)
                    .RotationZPositive(edgeConnection.Stiffnesses.RotationLocalZ.Positive);

                // The comparison is strict: a limit of 500000 is written, while 1000000 or more
                // leaves that limit unset on the support group. Each of the twelve limits is
                // tested on its own, so a connection may get any subset of them.
                if (edgeConnection.PlasticLimits.MovingLocalX.Negative < Math.Pow(10, 6))
                    builder.PlasticLimitForceXNegative((double)edgeConnection.PlasticLimits.MovingLocalX.Negative);
                if (edgeConnection.PlasticLimits.MovingLocalX.Positive < Math.Pow(10, 6))
                    builder.PlasticLimitForceXPositive((double)edgeConnection.PlasticLimits.MovingLocalX.Positive);
                if (edgeConnection.PlasticLimits.MovingLocalY.Negative < Math.Pow(10, 6))
                    builder.PlasticLimitForceYNegative((double)edgeConnection.PlasticLimits.MovingLocalY.Negative);
                if (edgeConnection.PlasticLimits.MovingLocalY.Positive < Math.Pow(10, 6))
                    builder.PlasticLimitForceYPositive((double)edgeConnection.PlasticLimits.MovingLocalY.Positive);
                if (edgeConnection.PlasticLimits.MovingLocalZ.Negative < Math.Pow(10, 6))
                    builder.PlasticLimitForceZNegative((double)edgeConnection.PlasticLimits.MovingLocalZ.Negative);
                if (edgeConnection.PlasticLimits.MovingLocalZ.Positive < Math.Pow(10, 6))
                    builder.PlasticLimitForceZPositive((double)edgeConnection.PlasticLimits.MovingLocalZ.Positive);
                if (edgeConnection.PlasticLimits.RotationLocalX.Negative < Math.Pow(10, 6))
                    builder.PlasticLimitMomentXNegative((double)edgeConnection.PlasticLimits.RotationLocalX.Negative);
                if (edgeConnection.PlasticLimits.RotationLocalX.Positive < Math.Pow(10, 6))
                    builder.PlasticLimitMomentXPositive((double)edgeConnection.PlasticLimits.RotationLocalX.Positive);
                if (edgeConnection.PlasticLimits.RotationLocalY.Negative < Math.Pow(10, 6))
                    builder.PlasticLimitMomentYNegative((double)edgeConnection.PlasticLimits.RotationLocalY.Negative);
                if (edgeConnection.PlasticLimits.RotationLocalY.Positive < Math.Pow(10, 6))
                    builder.PlasticLimitMomentYPositive((double)edgeConnection.PlasticLimits.RotationLocalY.Positive);
                if (edgeConnection.PlasticLimits.RotationLocalZ.Negative < Math.Pow(10, 6))
                    builder.PlasticLimitMomentZNegative((double)edgeConnection.PlasticLimits.RotationLocalZ.Negative);
                if (edgeConnection.PlasticLimits.RotationLocalZ.Positive < Math.Pow(10, 6))
                    builder.PlasticLimitMomentZPositive((double)edgeConnection.PlasticLimits.RotationLocalZ.Positive);

                // Build is called once per connection, after all limits have been attached, so
                // each connection yields its own support group.
                builder.Build();
            }
        }

        /// <summary>
        /// Maps each of the six local-direction detach values to its own StruXML detach type as
        /// listed. Any other value falls to the default and gives Det_none.
        /// </summary>
        private Detach_type ConvertDetachType(DetachEnum detachEnum)
        {
            switch (detachEnum)
            {
                case DetachEnum.XLocalDirectionCompression:
                    return Detach_type.Det_left;
                case DetachEnum.XLocalDirectionTension:
                    return Detach_type.Det_right;
                case DetachEnum.YLocalDirectionCompression:
                    return Detach_type.Det_top;
                case DetachEnum.YLocalDirectionTension:
                    return Detach_type.Det_bottom;
                case DetachEnum.ZLocalDirectionCompression:
                    return Detach_type.Det_horz_center;
                case DetachEnum.ZLocalDirectionTension:
                    return Detach_type.Det_vert_center;
                default:
                    return Detach_type.Det_none;
            }
        }
    }
}
