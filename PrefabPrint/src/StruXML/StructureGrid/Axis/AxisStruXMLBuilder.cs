/*
 * Writes each grid line as an axis entry in the shared StruXML document, copying its guid, id,
 * letter flag, prefix and 2D start and end points. Build completes each axis before the next one
 * starts.
 */
namespace PrefabPrint.StruXML.StructureGrid.Axis {
    using System.Collections.Generic;
    using Domain.Models.Dimension.Axis;
    using Fluent.StruXML;

    public class AxisStruXMLBuilder{
        private readonly IFluentStruXML fluentStruXML;

        public AxisStruXMLBuilder(IFluentStruXML fluentStruXML) {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddAxes(IEnumerable<IGridLine> axes) {
            foreach (var axis in axes) {
                this.fluentStruXML.AddAxis().SetGuid(axis.Guid).SetId(axis.Id)
                    .SetIdIsLetter(axis.IdIsLetter).SetPrefix(axis.Prefix)
                    .SetStartPoint(axis.StartPoint.X, axis.StartPoint.Y)
                    .SetEndPoint(axis.EndPoint.X, axis.EndPoint.Y).Build();
            }
        }
    }
}
