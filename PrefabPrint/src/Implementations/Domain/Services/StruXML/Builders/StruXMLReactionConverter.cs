/*
 * Collects support and load combination identifiers through chained calls, then passes the
 * selection and the repository data to the StruXML builder in one fixed chain. The three lists are
 * shared state: the Add methods append to them, Clear empties them, and SaveSelection reads them
 * without resetting. A second save therefore repeats the earlier selection unless Clear runs
 * first. AllReactions resets the lists, selects every support and every load combination the
 * service returns, and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.File.IO;
using Domain.Services.LoadCombinations;
using Domain.Services.StruXML;
using Domain.Services.StruXML.Builders;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Domain.Services.StruXML.Builders
{
   public class StruXMLReactionConverter : IStruXMLReactionConverter
   {
      /// <summary>
      /// Identifiers accumulate across Add calls, and AddRange keeps duplicates, so a Guid added
      /// twice reaches the repository Get call twice.
      /// </summary>
      private readonly List<Guid> allPointSupportGuids = new List<Guid>();
      private readonly List<Guid> allLineSupportGuids = new List<Guid>();
      private readonly List<Guid> allLoadCombinationGuids = new List<Guid>();

      private readonly IUnitOfWork unitOfWork;
      private readonly IStruXMLBuilder struXMLBuilder;
      private readonly ILoadCombinationService loadCombinationService;
      private readonly IFileLocations fileLocations;

      public StruXMLReactionConverter(IUnitOfWork unitOfWork, IStruXMLBuilder struXMLBuilder, ILoadCombinationService loadCombinationService, IFileLocations fileLocations)
      {
         this.unitOfWork = unitOfWork;
         this.struXMLBuilder = struXMLBuilder;
         this.loadCombinationService = loadCombinationService;
         this.fileLocations = fileLocations;
      }

      /// <summary>
      /// Returns this so selections can be chained, as in AddPointSupports(a).AddLineSupports(b).
      /// </summary>
      public IStruXMLReactionConverter AddPointSupports(IEnumerable<Guid> pointSupportGuids)
      {
         allPointSupportGuids.AddRange(pointSupportGuids);
         return this;
      }

      public IStruXMLReactionConverter AddLoadCombinations(IEnumerable<Guid> loadCombinationGuids)
      {
         allLoadCombinationGuids.AddRange(loadCombinationGuids);
         return this;
      }

      public IStruXMLReactionConverter AddLineSupports(IEnumerable<Guid> lineSupportGuids)
      {
         allLineSupportGuids.AddRange(lineSupportGuids);
         return this;
      }

      public IStruXMLReactionConverter Clear()
      {
         allPointSupportGuids.Clear();
         allLineSupportGuids.Clear();
         allLoadCombinationGuids.Clear();

         return this;
      }

      public void SaveSelection()
      {
         // ToList runs the query once, so the same combinations feed both builder calls below.
         var loadCombinations = unitOfWork.LoadCombinationRepository.Get(allLoadCombinationGuids).ToList();

         struXMLBuilder
            .SetPath(fileLocations.LastFilePath)
            .AddReactionLoadCaseToLoadCombinations(loadCombinations)
            .AddLoadCombinations(loadCombinations)
            .AddLoadCases(unitOfWork.LoadCaseRepository.GetAll())
            .AddPointSupportsAsLoads(unitOfWork.PointSupportRepository.Get(allPointSupportGuids))
            .AddLineSupportsAsLoads(unitOfWork.LineSupportRepository.Get(allLineSupportGuids))
            .AddAxis(unitOfWork.GridLineRepository.GetAll())
            .AddStorey(unitOfWork.StoreyRepository.GetAll())
            .BuildStruXMLResults();
      }

      public void AllReactions()
      {
         // Clear comes first so that earlier manual selections do not mix with the full set
         // gathered here.
         Clear();

         allLoadCombinationGuids.AddRange(loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid));
         allPointSupportGuids.AddRange(unitOfWork.PointSupportRepository.GetAllGuids());
         allLineSupportGuids.AddRange(unitOfWork.LineSupportRepository.GetAllGuids());

         SaveSelection();
      }
   }
}
