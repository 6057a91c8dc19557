/*
 * Maps each element's MarkGuid to a single element for in-memory lookup by mark.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase
{
   public class ElementRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<IElement>
   {
      public readonly Dictionary<Guid, IElement> ElementMarkGuidResults = new Dictionary<Guid, IElement>();

      /// <summary>
      /// The first element added for a MarkGuid wins, and later ones with the same mark are
      /// ignored.
      /// </summary>
      public void Add(IElement load)
      {
         if (!ElementMarkGuidResults.ContainsKey(load.MarkGuid))
         {
            ElementMarkGuidResults.Add(load.MarkGuid, load);
         }
      }

      /// <summary>
      /// Removal is by mark alone, so removing any element that shares the mark drops the stored
      /// one.
      /// </summary>
      public void Remove(IElement load)
      {
         if (ElementMarkGuidResults.ContainsKey(load.MarkGuid))
         {
            ElementMarkGuidResults.Remove(load.MarkGuid);
         }
      }

      public void Clear()
      {
         ElementMarkGuidResults.Clear();
      }
   }
}
