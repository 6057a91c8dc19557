/*
 * Turns point support results into point loads and point moments in the fluent StruXML output. For
 * each load combination key in the given map, AddSupportAsLoads fetches all point support results
 * of that combination. It switches the sign of each support's result on a copy, then writes its
 * force and moment under the mapped load case, with the support's name as the comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace PrefabPrint.StruXML.PrintFormat.Reactions.Supports
{
   public class StruXMLSupportToLoads
   {
      private readonly IFluentStruXML fluentStruXML;

      private readonly IUnitOfWork unitOfWork;

      public StruXMLSupportToLoads(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork)
      {
         this.fluentStruXML = fluentStruXML;
         this.unitOfWork = unitOfWork;
      }

      public void AddSupportAsLoads(IEnumerable<IPointSupport> pointSupports, Dictionary<Guid, Guid> loadCasesReactions)
      {
         var loadCombinationGuids = loadCasesReactions.Select(x => x.Key);
         var supports = pointSupports.ToList();

         foreach (var loadCombinationGuid in loadCombinationGuids)
         {
            // Queried once per combination and then searched per support; a support with no result
            // in that combination gets no load.
            var results = unitOfWork.PointSupportResultRepository.GetAllInLoadCombination(loadCombinationGuid)
                                    .ToList();

            var loadCaseGuid = loadCasesReactions[loadCombinationGuid];

            foreach (var pointSupport in supports)
            {
               var pointSupportResult = results.FirstOrDefault(x => x.SupportGuid == pointSupport.Guid);

               if (pointSupportResult is null)
               {
                  continue;
               }

               // SwitchSign is called on the DeepCopy, not on the fetched result, and the switched
               // copy supplies both the force and the moment.
               var pointSupportResultSwitched = pointSupportResult.DeepCopy()
                                                                  .SwitchSign();

               AddForce(pointSupport, pointSupportResultSwitched.Force, loadCaseGuid);
               AddMoment(pointSupport, pointSupportResultSwitched.Moment, loadCaseGuid);
            }
         }
      }

      private void AddForce(IPointSupport support, Point3D force, Guid loadCaseGuid)
      {
         var length = force.GetLength();

         // Vectors shorter than 0.1 write nothing, which also keeps a near-zero vector from being
         // turned into a unit direction. For example, (0.06, 0.08, 0) has length 0.1, is kept, and
         // is written with direction (0.6, 0.8, 0) and value 0.1.
         if (Math.Abs(length) < 0.1)
         {
            return;
         }

         var position = support.Position;
         // The vector is split into its length, written as the value, and its unit vector, written
         // as the direction.
         var direction = force.DeepCopy().ConvertToUnitVector();
         fluentStruXML
            .AddLoad()
            .PointLoad()
            .SetGuid(Guid.NewGuid())
            .LoadCase(loadCaseGuid)
            .Location(position.X, position.Y, position.Z)
            .Direction(direction.X, direction.Y, direction.Z)
            .SetValue(length)
            .Comment(support.Name)
            .Build();
      }

      /// <summary>
      /// Works like AddForce but writes a point moment; the force parameter holds the moment
      /// vector.
      /// </summary>
      private void AddMoment(IPointSupport support, Point3D force, Guid loadCaseGuid)
      {
         var length = force.GetLength();

         if (Math.Abs(length) < 0.1)
         {
            return;
         }

         var position = support.Position;
         var direction = force.DeepCopy().ConvertToUnitVector();
         fluentStruXML
            .AddLoad()
            .PointMoment()
            .SetGuid(Guid.NewGuid())
            .LoadCase(loadCaseGuid)
            .Location(position.X, position.Y, position.Z)
            .Direction(direction.X, direction.Y, direction.Z)
            .SetValue(length)
            .Comment(support.Name)
            .Build();
      }
   }
}
