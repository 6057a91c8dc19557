/*
 * Indexes FEM results in memory twice, by element Guid and by load combination Guid, so both lists
 * hold the same objects. Add appends to both, Remove deletes from both, and Clear empties both.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.FEMResult;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.FEMResult
{
   public class FEMResultRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<IFEMResult>
   {
      public readonly Dictionary<Guid, List<IFEMResult>> ElementGuidResults = new Dictionary<Guid, List<IFEMResult>>();
      public readonly Dictionary<Guid, List<IFEMResult>> LoadCombinationGuidResults = new Dictionary<Guid, List<IFEMResult>>();

      /// <summary>
      /// A missing key gets a new one-item list and an existing key's list grows, so duplicate Adds
      /// leave duplicate entries.
      /// </summary>
      public void Add(IFEMResult load)
      {
         if (ElementGuidResults.ContainsKey(load.ElementGuid))
         {
            ElementGuidResults[load.ElementGuid].Add(load);
         }
         else
         {
            ElementGuidResults.Add(load.ElementGuid, new List<IFEMResult>(new[] { load }));
         }

         if (LoadCombinationGuidResults.ContainsKey(load.LoadCombinationGuid))
         {
            LoadCombinationGuidResults[load.LoadCombinationGuid].Add(load);
         }
         else
         {
            LoadCombinationGuidResults.Add(load.LoadCombinationGuid, new List<IFEMResult>(new[] { load }));
         }
      }

      /// <summary>
      /// Unknown keys are skipped, only the first equal entry is removed, and the key stays even
      /// when its list becomes empty.
      /// </summary>
      public void Remove(IFEMResult load)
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
         ElementGuidResults.Clear();
         LoadCombinationGuidResults.Clear();
      }
   }
}
