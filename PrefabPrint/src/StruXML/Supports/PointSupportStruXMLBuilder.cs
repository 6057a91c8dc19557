/*
 * Writes each point support into the shared StruXML document with its guid, name, 3D location and
 * local X and Y directions. Its EdgeType value is used as the guid of the support group, and Build
 * completes each support before the next.
 */
namespace PrefabPrint.StruXML.Supports {
    using System.Collections.Generic;
    using Domain.Models.Dimension.Support;
    using Fluent.StruXML;

    public class PointSupportStruXMLBuilder {
        private readonly IFluentStruXML fluentStruXML;

        public PointSupportStruXMLBuilder(IFluentStruXML fluentStruXML) {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddPointSupports(IEnumerable<IPointSupport> supports) {
            foreach (var pointSupport in supports) {
                // GetXDirection and GetYDirection are each called three times, once per component,
                // so every call needs to return the same vector.
                this.fluentStruXML.AddSupport().PointSupport().SetGuid(pointSupport.Guid)
                    .SetName(pointSupport.Name)
                    .Location(pointSupport.Position.X, pointSupport.Position.Y, pointSupport.Position.Z)
                    .XDirection(pointSupport.GetXDirection().X, pointSupport.GetXDirection().Y,
                        pointSupport.GetXDirection().Z)
                    .YDirection(pointSupport.GetYDirection().X, pointSupport.GetYDirection().Y,
                        pointSupport.GetYDirection().Z)
                    .SupportGroup().SetGuid(pointSupport.EdgeType).Build();
            }
        }
    }
}
