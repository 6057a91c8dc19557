/*
 * Writes each point load into the StruXML model and links it to its load case and to the element
 * it is assigned to. Placement and direction are copied component by component, and the value is
 * copied as it stands.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.PointLoad;
using Fluent.StruXML;
using Fluent.StruXML.Loads.PointLoad;
using System;
using System.Collections.Generic;

namespace PrefabPrint.StruXML.Loads
{
    public class PointLoadStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;

        public PointLoadStruXMLBuilder(IFluentStruXML fluentStruXML)
        {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddPointLoads(IEnumerable<IPointLoad> pointLoads)
        {
            foreach (var pointLoad in pointLoads)
            {
                // LoadType.Force becomes a point force. Every other load type is written as a point
                // moment, with the same location, direction and value.
                var builder = pointLoad.LoadType == LoadType.Force 
                    ? fluentStruXML.AddLoad().PointLoad() 
                    : fluentStruXML.AddLoad().PointMoment();

                // The same chain is applied to both builder kinds, so a point force and a point
                // moment carry identical fields. Build is called once per load.
                builder.SetGuid(pointLoad.Guid)
                    .LoadCase(pointLoad.LoadCaseGuid)
                    .Location(pointLoad.Placement.X, pointLoad.Placement.Y, pointLoad.Placement.Z)
                    .Direction(pointLoad.Direction.X, pointLoad.Direction.Y, pointLoad.Direction.Z)
                    .SetValue(pointLoad.Value)
                    .AssignedToStructure(pointLoad.AssignedToElementGuid)
                .Build();
            }
        }
    }
}
