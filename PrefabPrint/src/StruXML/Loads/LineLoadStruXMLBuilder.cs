/*
 * Writes each 3D line load into the fluent StruXML output, building one entry per load from its
 * Guid, load case, start and end locations and values, direction and assigned element.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Fluent.StruXML;

namespace PrefabPrint.StruXML.Loads
{
   public class LineLoadStruXMLBuilder
   {
      private readonly IFluentStruXML fluentStruXML;

      public LineLoadStruXMLBuilder(IFluentStruXML fluentStruXML)
      {
         this.fluentStruXML = fluentStruXML;
      }

      public void AddLineLoads(IEnumerable<ILineLoad3D> lineLoads)
      {
         foreach (var load in lineLoads)
         {
            // Only LoadType.Force becomes a line load; every other load type is written as a line
            // moment.
            var lineLoadBuilder = load.LoadType == LoadType.Force
                                     ? fluentStruXML.AddLoad().LineLoad()
                                     : fluentStruXML.AddLoad().LineMoment();


            // The load keeps its own Guid here, so writing the same load twice repeats that Guid;
            // Build is called once per load.
            lineLoadBuilder.SetGuid(load.Guid)
                           .LoadCase(load.LoadCaseGuid)
                           .StartLocation(load.Start.X, load.Start.Y, load.Start.Z)
                           .StartValue(load.StartValue)
                           .EndLocation(load.End.X, load.End.Y, load.End.Z)
                           .EndValue(load.EndValue)
                           .Direction(load.Direction.X, load.Direction.Y, load.Direction.Z)
                           .AssignedToStructure(load.AssignedToElementGuid)
                           .Build();
         }
      }
   }
}
