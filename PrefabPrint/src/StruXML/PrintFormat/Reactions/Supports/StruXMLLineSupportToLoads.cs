/*
 * Turns the analysis results of line supports into line loads in the fluent StruXML output. For
 * each support, AddSupportAsLoads fetches its dimension results. GetLoads converts the result of
 * each listed load combination into line loads and moves them to that combination's reaction load
 * case. AddLoad then writes each load with the support's name as its comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace PrefabPrint.StruXML.PrintFormat.Reactions.Supports
{
   public class StruXMLLineSupportToLoads
   {
      private readonly IFluentStruXML fluentStruXML;

      private readonly IUnitOfWork unitOfWork;

      /// <summary>
      /// Set on every AddSupportAsLoads call and read only inside that method.
      /// </summary>
      private List<ILineSupport> lineSupportsList;


      public StruXMLLineSupportToLoads(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork)
      {
         this.fluentStruXML = fluentStruXML;
         this.unitOfWork = unitOfWork;
      }

      public void AddSupportAsLoads(IEnumerable<ILineSupport> lineSupports, Dictionary<Guid, Guid> loadCasesReactions)
      {
         lineSupportsList = lineSupports.ToList();
         foreach (var support in lineSupportsList)
         {
            // One repository query per support, returning its results across all load
            // combinations.
            var dimensionResults = unitOfWork.DimensionResultRepository
                                             .GetDimensionResults(support.Guid)
                                             .ToList();

            var lineLoads = GetLoads(support, dimensionResults, loadCasesReactions);

            foreach (ILineLoad3D load in lineLoads)
            {
               AddLoad(support, load);
            }
         }
      }

      /// <summary>
      /// Overwrites the load case of the given loads in place.
      /// </summary>
      private static void SetToLoadCase(IEnumerable<ILineLoad3D> lineLoads, Guid loadCaseGuid)
      {
         foreach (var load in lineLoads)
         {
            load.LoadCaseGuid = loadCaseGuid;
         }
      }

      private static IEnumerable<ILineLoad3D> GetLoads(ILineSupport support, IList<IDimensionResult> results,
                                                       IReadOnlyDictionary<Guid, Guid> loadCasesReactions)
      {
         List<ILineLoad3D> loads = new List<ILineLoad3D>();

         // Keys are load combination Guids and values are the load case Guids their reactions go
         // to. With {C1 → L1, C2 → L2} and results only for C1, only C1's loads are returned, all
         // set to L1.
         foreach (var loadCombinationGuid in loadCasesReactions.Select(x => x.Key))
         {
            // When several results share the combination, only the first is used.
            var dimensionResult = results.FirstOrDefault(x => x.LoadCombinationGuid == loadCombinationGuid);

            if (dimensionResult is null)
            {
               continue;
            }


            var lineLoads = support.GetResultAsLineLoads(dimensionResult)
                                   .ToList();

            SetToLoadCase(lineLoads, loadCasesReactions[loadCombinationGuid]);

            loads.AddRange(lineLoads);
         }


         return loads;
      }

      private void AddLoad(ILineSupport support, ILineLoad3D load)
      {
         var start = load.Start;
         var end = load.End;
         var direction = load.Direction;

         // Every load is written as a line load with a new Guid, so repeated exports produce
         // different Guids.
         fluentStruXML
            .AddLoad()
            .LineLoad()
            .SetGuid(Guid.NewGuid())
            .LoadCase(load.LoadCaseGuid)
            .StartLocation(start.X, start.Y, start.Z)
            .StartValue(load.StartValue)
            .EndLocation(end.X, end.Y, end.Z)
            .EndValue(load.EndValue)
            .Direction(direction.X, direction.Y, direction.Z)
            .Comment(support.Name)
            .Build();
      }
   }
}
