/*
 * Exports the support reactions of the load combinations calculated for printing. For the given
 * path, it feeds the builder the reaction load cases, the combinations and all load cases. It also
 * feeds it the point and line supports as loads, the grid lines and the storeys.
 * BuildStruXMLResults ends the chain.
 */
using System.Linq;
using Common.Interfaces.Document;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Support;
using Domain.Services.LoadCombinations;
using Domain.Services.Material;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using MoreLinq;

namespace PrefabPrint.StruXML.PrintFormat.Reactions
{
   public class StruXMLAllReactions
   {
      private readonly IUnitOfWork unitOfWork;

      private readonly ILoadCombinationService loadCombinationService;

      private readonly IStruXMLBuilder struXMLBuilder;


      public StruXMLAllReactions(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IStruXMLBuilder struXMLBuilder)
      {
         this.unitOfWork = unitOfWork;
         this.loadCombinationService = loadCombinationService;
         this.struXMLBuilder = struXMLBuilder;
      }

      public void Convert(string filePath)
      {
         // The list is built once so that the two calls below get the same combinations without
         // reading the service result twice.
         var loadCombinations = loadCombinationService.GetAllCalculatedToPrint()
                                                      .ToList();


         // Each call returns the object that the next call is made on, so SetPath has to start the
         // chain and BuildStruXMLResults has to end it.
         struXMLBuilder.SetPath(filePath)
                       .AddReactionLoadCaseToLoadCombinations(loadCombinations)
                       .AddLoadCombinations(loadCombinations)
                       .AddLoadCases(unitOfWork.LoadCaseRepository.GetAll())
                       .AddPointSupportsAsLoads(unitOfWork.PointSupportRepository.GetAll())
                       .AddLineSupportsAsLoads(unitOfWork.LineSupportRepository.GetAll())
                       .AddAxis(unitOfWork.GridLineRepository.GetAll())
                       .AddStorey(unitOfWork.StoreyRepository.GetAll())
                       .BuildStruXMLResults();
      }
   }
}
