/*
 * Keeps two in-memory indexes of dimension results, one by element Guid and one by load
 * combination Guid. Add places each result in both indexes, Remove takes it out of both, and Clear
 * empties both.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.DimensionResult
{
   public class DimensionResultRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<IDimensionResult>
   {
      public readonly Dictionary<Guid, List<IDimensionResult>> ElementGuidResults = new Dictionary<Guid, List<IDimensionResult>>();
      public readonly Dictionary<Guid, List<IDimensionResult>> LoadCombinationGuidResults = new Dictionary<Guid, List<IDimensionResult>>();

      /// <summary>
      /// Adding the same result twice stores it twice in each list. For example, two Adds under
      /// element E and combination C give lists of length 2 under both keys.
      /// </summary>
      public void Add(IDimensionResult load)
      {
         if (ElementGuidResults.ContainsKey(load.ElementGuid))
         {
            ElementGuidResults[load.ElementGuid].Add(load);
         }
         else
         {
            ElementGuidResults.Add(load.ElementGuid, new List<IDimensionResult>(new[] { load }));
         }

         if (LoadCombinationGuidResults.ContainsKey(load.LoadCombinationGuid))
         {
            LoadCombinationGuidResults[load.LoadCombinationGuid].Add(load);
         }
         else
         {
            LoadCombinationGuidResults.Add(load.LoadCombinationGuid, new List<IDimensionResult>(new[] { load }));
         }
      }

      /// <summary>
      /// List.Remove drops only the first equal entry, and a list left empty stays in the
      /// dictionary under its key.
      /// </summary>
      public void Remove(IDimensionResult load)
      {
         if (ElementGuidResults.ContainsKey(load.ElementGuid))
         {
            ElementGuidResults[load.ElementGuid].Remove(load);
         }

         if (LoadCombinationGuidResults.ContainsKey(load.LoadCombinationGuid))
         {
            LoadCombinationGuidResults[load.LoadCombinationGuid].Remove(load);
         }
      }

      public void Clear()
      {
         LoadCombinationGuidResults.Clear();
         ElementGuidResults.Clear();
      }
   }
}
