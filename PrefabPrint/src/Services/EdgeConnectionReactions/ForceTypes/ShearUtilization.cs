/*
 * Computes shear and friction (detach) utilization for the edge connections of cover elements from
 * stored dimension results, and picks the element or load combination with the largest value. Each
 * public entry reads an element's mark through the element service and looks up each edge's
 * connection type in the unit of work. It then passes the per-edge dimension result to
 * DimensionResultMaximum or DimensionResultMaximumDetach. Those divide the resultants of the X
 * line distributions by the connection's shear capacity, or by friction times the Y normal forces
 * over the same span. Aggregates take the maximum over edges and load combinations and cap it at
 * 10^4, while a missing edge yields 10^6. The class keeps no state beyond the injected services.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.LoadCombinations;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;
#endregion

namespace PrefabPrint.Services.EdgeConnectionReactions.ForceTypes {
  public class ShearUtilization: IShearEdgeConnectionCapacityUtilizationManager{
    private readonly IUnitOfWork                 unitOfWork;
    private readonly IElementService             elementService;
    private readonly ILoadCombinationService     loadCombinationService;
    private readonly IElementJoinedMarkService   elementJoinedMarkService;
    private readonly IConcreteDesignValues       concreteDesignValues;

    public ShearUtilization(IUnitOfWork unitOfWork, IElementService elementService, ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService, IConcreteDesignValues concreteDesignValues) {
      this.unitOfWork = unitOfWork;
      this.elementService = elementService;
      this.loadCombinationService = loadCombinationService;
      this.elementJoinedMarkService = elementJoinedMarkService;
      this.concreteDesignValues = concreteDesignValues;
    }

    /// <summary>
    /// Picks the element with the highest utilization over all its stored results, always counting
    /// detach utilization on YLocalDirectionTension connections.
    /// </summary>
    public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumUtilizationElementGuid(guids, true);
    }
    public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumUtilizationElementGuid(guids, true);
    }
    /// <summary>
    /// Same search, limited to the results of one load combination.
    /// </summary>
    public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumUtilizationElementGuid(guids, true, loadCombinationGuid);
    }
    public Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumDetachUtilizationElementGuid(guids);
    }

    /// <summary>
    /// Returns the printable load combination with the highest utilization for one element. The
    /// strict comparison starting from zero means ties keep the first combination found, and an
    /// element whose utilizations are all zero returns Guid.Empty.
    /// </summary>
    public Guid GetMaximumUtilizationLoadCombination(Guid elementGuid) {
      double maxUtilization = 0;
      Guid loadCombinationGuid = Guid.Empty;
      ICoverMark coverMark = elementService.GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(elementGuid).MarkGuid);
      if(coverMark == null) { return loadCombinationGuid; }
      // All results of the element are loaded once and then filtered per load combination inside
      // the loop.
      var results = unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(new List<Guid> { elementGuid }).ToList();
      foreach(Guid lcGuid in loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid)) {
        var loadCombinationResults = results.Where(x => x.LoadCombinationGuid == lcGuid);
        var utilization = GetMaximumUtilization(coverMark, loadCombinationResults);
        if(maxUtilization < utilization) {
          maxUtilization = utilization;
          loadCombinationGuid = lcGuid;
        }
      }
      return loadCombinationGuid;
    }

    /// <summary>
    /// Chooses the worst element first, then reports that element's utilization over every load
    /// combination in the repository.
    /// </summary>
    public double GetMaximumUtilization(IEnumerable<Guid> elementGuids) {
      var elementGuid = GetElementMaximumUtilization(elementGuids);
      return GetMaximumUtilization(elementGuid);
    }

    public double GetMaximumUtilization(Guid elementGuid) {
      // An empty guid, as produced from an empty element list, gives zero.
      if(elementGuid == Guid.Empty) { return 0; }
      ICoverMark coverMark = elementService.GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(elementGuid).MarkGuid);
      // An element without a cover mark reports the cap value 10^4.
      if(coverMark == null) { return Math.Pow(10,4); }
      // Get load combinations
      var loadCombinations = unitOfWork.LoadCombinationRepository.GetAll();
      var results = unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(new List<Guid>() { elementGuid }).ToList();
      double maximum = 0;
      // Unlike GetMaximumUtilizationLoadCombination, this iterates every load combination in the
      // repository, not only those calculated to print.
      foreach (var loadCombinationGuid in loadCombinations.Select(x => x.Guid)) {
        var loadCombinationResults = results.Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        maximum = Math.Max(GetMaximumUtilization(coverMark, loadCombinationResults), maximum);
      }
      // An inner edge scan may return 10^6 for a missing edge; this cap brings the element total
      // down to 10^4.
      return Math.Min(maximum, Math.Pow(10, 4));
    }
    /// <summary>
    /// Same scan as GetMaximumUtilization(Guid), but using friction-only utilization per edge.
    /// </summary>
    public double GetMaximumDetachUtilization(Guid elementGuid) {
      ICoverMark coverMark = elementService.GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(elementGuid).MarkGuid);
      if(coverMark == null) { return Math.Pow(10,4); }
      // Get load combinations
      var loadCombinations = unitOfWork.LoadCombinationRepository.GetAll();
      var results = unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(new List<Guid> { elementGuid }).ToList();
      double maximum = 0;
      foreach(var loadCombinationGuid in loadCombinations.Select(x => x.Guid)) {
        var loadCombinationResults = results.Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        maximum = Math.Max(GetMaximumDetachUtilization(coverMark, loadCombinationResults), maximum);
      }
      return Math.Min(maximum, Math.Pow(10,4));
    }

    /// <summary>
    /// Scans edges 0 to n-1 of the mark and pairs each with the first result whose LineIndex
    /// matches. Edges without a result are skipped, and a missing edge returns 10^6 at once,
    /// without the cap.
    /// </summary>
    private double GetMaximumUtilization(ICoverMark? coverMark, IEnumerable<IDimensionResult> results) {
      if(coverMark == null) { return Math.Pow(10,4); }
      var dimensionResults = results.ToList();
      double maximum = 0;
      for(int lineIndex = 0; lineIndex < NumberOfLineIndex(coverMark); lineIndex++) {
        IEdge? edge = coverMark?.Geometry.GetEdge(lineIndex);
        if(edge == null) {
          return Math.Pow(10, 6);
        }
        // If several results share a line index, only the first is used.
        var result = dimensionResults.FirstOrDefault(x => x.LineIndex == lineIndex);
        if(result != null) {
          maximum = Math.Max(GetMaximumUtilization(edge, result), maximum);
        }
      }
      return Math.Min(maximum, Math.Pow(10, 4));
    }
    /// <summary>
    /// Friction-only counterpart of the method above, with the same edge pairing and the same
    /// sentinel values.
    /// </summary>
    private double GetMaximumDetachUtilization(ICoverMark? coverMark, IEnumerable<IDimensionResult> results) {
      if(coverMark == null) { return Math.Pow(10,4); }
      var dimensionResults = results.ToList();
      double maximum = 0;
      for(int lineIndex = 0; lineIndex < NumberOfLineIndex(coverMark); lineIndex++) {
        IEdge? edge = coverMark?.Geometry.GetEdge(lineIndex);
        if(edge == null) {
          return Math.Pow(10,6);
        }
        var result = dimensionResults.FirstOrDefault(x => x.LineIndex == lineIndex);
        if(result != null) {
          maximum = Math.Max(GetMaximumDetachUtilization(edge, result), maximum);
        }
      }
      return Math.Min(maximum, Math.Pow(10,4));
    }

    /// <summary>
    /// Reads only this load combination's results. The edge count comes from the element guid, so
    /// NumberOfLineIndex looks the mark up again.
    /// </summary>
    public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid) {
      ICoverMark? coverMark = elementService.GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(elementGuid).MarkGuid);
      List<IDimensionResult?> results = unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuid, loadCombinationGuid).ToList();
      if(coverMark == null) { return Math.Pow(10, 4); }
      double maximum = 0;
      for(int lineIndex = 0; lineIndex < this.NumberOfLineIndex(elementGuid); lineIndex++) {
        
        IEdge? edge = coverMark?.Geometry.GetEdge(lineIndex);
        if(edge == null) {
          return Math.Pow(10, 6);
        }
        var result = results.FirstOrDefault(x => x.LineIndex == lineIndex);
        if(result != null) {
          maximum = Math.Max(GetMaximumUtilization(edge, result), maximum);
        }
      }
      return Math.Min(maximum, Math.Pow(10, 4));
    }

    /// <summary>
    /// Single-edge utilization. A null mark or a missing edge gives 10^6, while a missing result
    /// gives 0 through DimensionResultMaximum.
    /// </summary>
    public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid, int lineIndex) {
      IDimensionResult? result = this.unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
      IEdge? edge = this.elementService.GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(elementGuid).MarkGuid)?.Geometry.GetEdge(lineIndex);
      if(edge == null) {
        return Math.Pow(10, 6);
      }
      return GetMaximumUtilization(edge, result);
    }
    /// <summary>
    /// Passes addDetachBelowUtilization as true, so on a YLocalDirectionTension connection the
    /// friction utilization is always included, not only when it exceeds 1.01.
    /// </summary>
    public double GetMaximumUtilization(IEdge? edge, IDimensionResult? dimensionResult) {
      if(edge == null) {
        return Math.Pow(10, 6);
      }
      var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
      return DimensionResultMaximum(dimensionResult, edgeConnection, true);
    }
    /// <summary>
    /// Friction-only utilization of one edge; a null edge gives 10^6.
    /// </summary>
    public double GetMaximumDetachUtilization(IEdge? edge, IDimensionResult? dimensionResult) {
      if(edge == null) {
        return Math.Pow(10, 6);
      }
      var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
      return DimensionResultMaximumDetach(dimensionResult, edgeConnection);
    }

    /// <summary>
    /// NoDetach searches pass addDetachBelowUtilization as false, so detach utilization counts only
    /// once it exceeds 1.01.
    /// </summary>
    public Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumUtilizationElementGuid(guids, false);
    }
    public Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumDetachUtilizationElementGuid(guids);
    }
    public Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumUtilizationElementGuid(guids, false);
    }
    public Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumDetachUtilizationElementGuid(guids);
    }
    public Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid) {
      List<Guid> guids = elementGuids.ToList();
      return GetMaximumUtilizationElementGuid(guids, false, loadCombinationGuid);
    }
    /// <summary>
    /// Evaluates each printable load combination through the pure-shear per-line path. Ties and an
    /// all-zero element behave as in GetMaximumUtilizationLoadCombination.
    /// </summary>
    public Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid) {
      double maxUtilization = 0;
      Guid loadCombinationGuid = Guid.Empty;
      foreach(var loadCombination in loadCombinationService.GetAllCalculatedToPrint()) {
        double utilization = GetMaximumUtilizationNoDetach(elementGuid, loadCombination.Guid);
        if(maxUtilization < utilization) {
          maxUtilization = utilization;
          loadCombinationGuid = loadCombination.Guid;
        }
      }
      return loadCombinationGuid;
    }
    /// <summary>
    /// Same selection as above, but ranked by friction-only utilization.
    /// </summary>
    public Guid GetMaximumDetachUtilizationLoadCombination(Guid elementGuid) {
      double maxUtilization = 0;
      Guid loadCombinationGuid = Guid.Empty;
      foreach(var loadCombination in loadCombinationService.GetAllCalculatedToPrint()) {
        double utilization = GetMaximumUtilizationDetach(elementGuid, loadCombination.Guid);
        if(maxUtilization < utilization) {
          maxUtilization = utilization;
          loadCombinationGuid = loadCombination.Guid;
        }
      }
      return loadCombinationGuid;
    }
    /// <summary>
    /// Chooses the element with the NoDetach search, then reports its pure-shear utilization over
    /// all load combinations.
    /// </summary>
    public double GetMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids) {
      var elementGuid = GetElementMaximumUtilizationNoDetach(elementGuids);
      return GetMaximumUtilizationNoDetach(elementGuid);
    }
    public double GetMaximumUtilizationDetach(IEnumerable<Guid> elementGuids) {
      // The element is chosen by friction utilization, then its friction utilization
      // is reported.
      var elementGuid = GetElementMaximumDetachUtilization(elementGuids);
      return GetMaximumUtilizationDetach(elementGuid);
    }
    /// <summary>
    /// The appended zero keeps Max from throwing on an empty load-combination list and floors the
    /// result at zero; for example, no combinations gives 0.
    /// </summary>
    public double GetMaximumUtilizationNoDetach(Guid elementGuid) {
      return Math.Min(
        unitOfWork.LoadCombinationRepository.GetAll()
                  .Select(x=>x.Guid)
                  .Select(loadCombination => GetMaximumUtilizationNoDetach(elementGuid, loadCombination))
                  .Concat(new double[1])
                  .Max(),
        Math.Pow(10, 4));
    }
    public double GetMaximumUtilizationDetach(Guid elementGuid) {
      return Math.Min(
        unitOfWork.LoadCombinationRepository.GetAll()
                  .Select(x=>x.Guid)
                  .Select(loadCombination => GetMaximumUtilizationDetach(elementGuid, loadCombination))
                  .Concat(new double[1])
                  .Max(),
        Math.Pow(10, 4));
    }
    /// <summary>
    /// Loops over every edge. NumberOfLineIndex returns -1 for an empty guid and 0 without a mark,
    /// so the loop then never runs and the result is 0.
    /// </summary>
    public double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid) {
      double maximum = 0;
      for(int lineIndex = 0; lineIndex < this.NumberOfLineIndex(elementGuid); lineIndex++) {
        maximum = Math.Max(GetMaximumUtilizationNoDetach(elementGuid, loadCombinationGuid, lineIndex), maximum);
      }
      return Math.Min(maximum, Math.Pow(10, 4));
    }
    public double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid) {
      double maximum = 0;
      for(int lineIndex = 0; lineIndex < this.NumberOfLineIndex(elementGuid); lineIndex++) {
        maximum = Math.Max(GetMaximumUtilizationDetach(elementGuid, loadCombinationGuid, lineIndex), maximum);
      }
      return Math.Min(maximum, Math.Pow(10, 4));
    }

    /// <summary>
    /// Calls DimensionResultMaximum with addDetachAboveUtilization false, so only the shear ratio
    /// against the plastic or concrete limit counts.
    /// </summary>
    public double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex) {
      IDimensionResult? result = this.unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
      IEdge? edge = this.elementService.GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(elementGuid).MarkGuid)?.Geometry.GetEdge(lineIndex);
      if(edge == null) {
        return Math.Pow(10, 6);
      }
      var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
      return DimensionResultMaximum(result, edgeConnection, false, false);
    }
    /// <summary>
    /// Same lookups as the method above, but the edge's friction utilization is returned.
    /// </summary>
    public double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex) {
      IDimensionResult? result = this.unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
      IEdge? edge = this.elementService.GetCoverMarkFromMark(unitOfWork.ElementRepository.Get(elementGuid).MarkGuid)?.Geometry.GetEdge(lineIndex);
      if(edge == null) {
        return Math.Pow(10, 6);
      }
      var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
      return DimensionResultMaximumDetach(result, edgeConnection);
    }

    /// <summary>
    /// Elements are sorted by guid, so with the strict comparison the winner among equal
    /// utilizations does not depend on the order the service returns.
    /// </summary>
    private Guid GetMaximumUtilizationElementGuid(IList<Guid> elementGuids, bool addDetachBelowUtilization, Guid? loadCombinationGuid = null) {  
      var femElements = this.elementJoinedMarkService.GetFEMShellElements(elementGuids).OrderBy(x=>x.Element.Guid).ToList();
      Guid elementGuid = Guid.Empty;
      // The empty check runs after the service call; an empty list returns Guid.Empty.
      if(!elementGuids.Any()) { return elementGuid; }
      // Starting below zero lets the first result, even at zero utilization, select its element.
      double maxUtil = -1;
      foreach(var shellElement in femElements) {
        // A null loadCombinationGuid keeps every result.
        var results = this.unitOfWork.DimensionResultRepository.GetDimensionResults(shellElement.Element.Guid)
                          .Where(x => loadCombinationGuid == null || x.LoadCombinationGuid == loadCombinationGuid);
        foreach(var dimensionResult in results) {
          var edge = shellElement.Mark?.Geometry.GetEdge(dimensionResult.LineIndex);
          // An element whose result points to a missing edge, an unknown connection type or no X
          // distribution is returned at once, which ends the search.
          if(edge == null) {
            return shellElement.Element.Guid;
          }
          var edgeConnection = this.unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
          if(edgeConnection == null) {
            return shellElement.Element.Guid;
          }
          if(dimensionResult?.ForceDistribution?.X == null) {
            return shellElement.Element.Guid;
          }
          var util = DimensionResultMaximum(dimensionResult, edgeConnection, addDetachBelowUtilization);
          if(maxUtil < util) {
            elementGuid = shellElement.Element.Guid;
            maxUtil = util;
          }
        }
      }
      // With no scored results at all, the first input guid is returned.
      if(elementGuid == Guid.Empty) { return elementGuids.First(); }
      return elementGuid;
    }
    private Guid GetMaximumDetachUtilizationElementGuid(IList<Guid> elementGuids) {
      // Unlike the shear search, elements are taken in the order the service returns them, so ties
      // go to the first in that order.
      var femElements = this.elementJoinedMarkService.GetFEMShellElements(elementGuids);
      Guid elementGuid = Guid.Empty;
      if(!elementGuids.Any()) { return elementGuid; }
      double maxUtil = -1;
      foreach(var shellElement in femElements) {
        var results = this.unitOfWork.DimensionResultRepository.GetDimensionResults(shellElement.Element.Guid);
        foreach(var dimensionResult in results) {
          var edge = shellElement.Mark?.Geometry.GetEdge(dimensionResult.LineIndex);
          if(edge == null) {
            return shellElement.Element.Guid;
          }
          var edgeConnection = this.unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
          if(edgeConnection == null) {
            return shellElement.Element.Guid;
          }
          if(dimensionResult?.ForceDistribution?.X == null) {
            return shellElement.Element.Guid;
          }
          var util = DimensionResultMaximumDetach(dimensionResult, edgeConnection);
          if(maxUtil < util) {
            elementGuid = shellElement.Element.Guid;
            maxUtil = util;
          }
        }
      }
      if(elementGuid == Guid.Empty) { return elementGuids.First(); }
      return elementGuid;
    }

    /// <summary>
    /// Per-line utilization is the absolute shear resultant divided by shearMax times the line
    /// length; for example, resultant 50, shearMax 10 and length 2 give 2.5.
    /// </summary>
    private double DimensionResultMaximum(IDimensionResult? dimensionResult, IEdgeConnection edgeConnection, bool addDetachBelowUtilization, bool addDetachAboveUtilization = true) {
      if(dimensionResult == null) {
        return 0;
      }
      // Without a plastic shear limit, shearMax stays at 10^6, which makes the shear ratio very
      // small.
      double? shearLimit =   edgeConnection?.PlasticLimits?.ShearLimit();
      double shearMax = Math.Pow(10, 6); 
      if(shearLimit.HasValue) {
        shearMax = shearLimit.Value;
      }

      // Joint will fail before shear link if there are plank midts. i.e. the joint is weaker than shearlink. 
      var physicalShellElementMark = this.elementJoinedMarkService.GetPhysicalShellMarks(dimensionResult.ElementGuid);
      if(physicalShellElementMark != null) {
        // Scales the material's upper shear limit by the mark thickness and 1000. It only replaces
        // a larger shearMax, and only on YLocalDirectionTension connections.
        var upperShearLimitConcrete = concreteDesignValues.UpperShearLimit(physicalShellElementMark.Mark.Material)*physicalShellElementMark.Mark.Thickness*1000;
        if(edgeConnection.Detach == DetachEnum.YLocalDirectionTension) {
          shearMax = Math.Min(shearMax, upperShearLimitConcrete);
        }
      }

      // util is not reset between line distributions, so it is a running maximum and maximum
      // always ends equal to its last value.
      double maximum = 0;
      double util = 0;
      if(dimensionResult?.ForceDistribution?.X == null) {
        return maximum;
      }
      foreach(ILineDistribution lineDistribution in dimensionResult.ForceDistribution.X) {
        double shearResultant = Math.Abs(lineDistribution.GetResultant());
        // Near-zero segments below 0.01 are skipped, detach check included.
        if(Math.Abs(shearResultant) < 0.01) {
          continue;
        }
        if(addDetachAboveUtilization && edgeConnection.Detach == DetachEnum.YLocalDirectionTension) {
          var detachUtil = DetachUtilization(lineDistribution, dimensionResult.ForceDistribution.Y, edgeConnection);
          // Detach utilization is added only above 1.01 unless addDetachBelowUtilization is set.
          // The operator evaluates both bools, which gives the same result as a logical or.
          if((1.01 < detachUtil) |
             addDetachBelowUtilization) {
            util = Math.Max(util, detachUtil);
          }
        }
        util = Math.Max(util, shearResultant/(shearMax*lineDistribution.GetLength()));
        maximum = Math.Max(maximum, util);
      }
      return maximum;
    }
    /// <summary>
    /// Reports only friction utilization, so connections that are not YLocalDirectionTension always
    /// give 0.
    /// </summary>
    private static double DimensionResultMaximumDetach(IDimensionResult? dimensionResult, IEdgeConnection? edgeConnection) {
      double maximum = 0;
      if(dimensionResult?.ForceDistribution?.X == null) { return maximum; }
      foreach(ILineDistribution lineDistribution in dimensionResult.ForceDistribution.X) {
        // Segments whose shear resultant is below 0.01 contribute nothing.
        if(Math.Abs(Math.Abs(lineDistribution.GetResultant())) < 0.01) {
          continue;
        }
        if(edgeConnection.Detach == DetachEnum.YLocalDirectionTension) {
          maximum = Math.Max(maximum, DetachUtilization(lineDistribution, dimensionResult.ForceDistribution.Y, edgeConnection));
          if(1 < maximum) {
            maximum = Math.Max(maximum, DetachUtilization(lineDistribution, dimensionResult.ForceDistribution.Y, edgeConnection));
          }
        }
      }
      return maximum;
    }

    /// <summary>
    /// Sums the Y normal forces over the shear segment's span x1 to x2, then divides the shear
    /// resultant by that sum times the friction coefficient. For example, shear 30, normal sum -100
    /// and coefficient 0.6 give 30/60 = 0.5.
    /// </summary>
    private static double DetachUtilization(ILineDistribution shearForce, IEnumerable<ILineDistribution> normalForces, IEdgeConnection edgeConnection) {
      double maximum = 0;
      // A shear resultant below 0.1 counts as none and gives 0.
      if(Math.Abs(shearForce.GetResultant()) < 0.1) {
        return maximum;
      }
      double normalForceSum = 0;
      foreach(var forceDistribution in normalForces) {
        normalForceSum += forceDistribution.GetResultantBetweenPoints(shearForce.x1, shearForce.x2);
      }
      // Abs makes the sign of the summed normal force irrelevant. A zero sum gives nMax 0, and the
      // double division then yields infinity, which the aggregate methods cap at 10^4.
      double nMax = Math.Abs(normalForceSum * edgeConnection.FrictionCoefficient);
      double shearResultant = Math.Abs(shearForce.GetResultant());
      maximum = Math.Max(maximum, shearResultant / nMax);
      return maximum;
    }

    /// <summary>
    /// Returns -1 for Guid.Empty and 0 for an element without a cover mark, so the callers' edge
    /// loops do not run.
    /// </summary>
    private int NumberOfLineIndex(Guid elementGuid) {
      if(elementGuid == Guid.Empty) { return -1; }
      var markGuid = this.unitOfWork.ElementRepository.Get(elementGuid).MarkGuid;
      return this.elementService.GetCoverMarkFromMark(markGuid)?.Geometry.NumberOfEdgeConnections() ?? 0;
    }

    /// <summary>
    /// Mark-based variant, used where the mark is already loaded; a null mark gives 0 edges.
    /// </summary>
    private static int NumberOfLineIndex(ICoverMark? mark) {
      if(mark == null) { return 0; }
      return mark.Geometry.NumberOfEdgeConnections();
    }
  }
}
