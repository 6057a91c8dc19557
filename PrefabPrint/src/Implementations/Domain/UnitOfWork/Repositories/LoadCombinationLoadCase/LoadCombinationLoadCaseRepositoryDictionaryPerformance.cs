/*
 * Groups load-combination load cases in memory by their LoadCombination key, so all cases of one
 * combination come back as one list.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase
{
   public class LoadCombinationLoadCaseRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<ILoadCombinationLoadCase>
   {
      public readonly Dictionary<Guid, List<ILoadCombinationLoadCase>> LoadCombinationGuidResults = new Dictionary<Guid, List<ILoadCombinationLoadCase>>();

      /// <summary>
      /// A new key starts a one-item list, and duplicates are appended again rather than skipped.
      /// </summary>
      public void Add(ILoadCombinationLoadCase load)
      {
         if (LoadCombinationGuidResults.ContainsKey(load.LoadCombination))
         {
            LoadCombinationGuidResults[load.LoadCombination].Add(load);
         }
         else
         {
            LoadCombinationGuidResults.Add(load.LoadCombination, new List<ILoadCombinationLoadCase>(new[] { load }));
         }
      }

      /// <summary>
      /// Only the first equal entry is removed, and the key stays even if its list becomes empty.
      /// </summary>
      public void Remove(ILoadCombinationLoadCase load)
      {
         if (LoadCombinationGuidResults.ContainsKey(load.LoadCombination))
         {
            LoadCombinationGuidResults[load.LoadCombination].Remove(load);
         }
      }

      public void Clear()
      {
         LoadCombinationGuidResults.Clear();
      }
   }
}
