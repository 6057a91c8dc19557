/*
 * Builds the dimension result for one shell edge under the shell's load combination. The
 * constructor gathers every edge of the same shell element that shares this edge's unique id.
 * ConvertToDimensionResult reports a lone edge directly and merges a split edge into a single
 * result that covers the whole line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Utilization.Resultant.Services
{
  public class DimensionResultConverter
  {
    private readonly PlasticEdge           edge;
    private readonly PlasticShellElement   shellElement;
    private readonly int                   edgeId;
    private readonly Guid                  loadCombinationGuid;
    private readonly List<PlasticEdge>     edgesSameId;

    public DimensionResultConverter(PlasticEdge edge)
    {
      this.edge             = edge;
      this.shellElement     = edge.GetShellElement();
      this.edgeId           = edge.GetUniqueId();
      this.loadCombinationGuid  = this.shellElement.GetLoadCombination().Guid;
      // The list keeps the order of GetEdges, which MultipleEdgeResult relies on when it takes the
      // first and last pieces.
      this.edgesSameId      = this.shellElement.GetEdges().Where(x=>x.GetUniqueId() == edge.GetUniqueId()).ToList();
    }

    public DimensionResult ConvertToDimensionResult()
    {
      // Any count other than one, including zero, takes the merged path.
      if (this.edgesSameId.Count != 1)
        return this.MultipleEdgeResult();

      return this.SingleEdgeResult();
    }

    private DimensionResult SingleEdgeResult()
    {
      // LineIndex is one less than the unique id, e.g. id 3 gives index 2.
      return new DimensionResult
             {
               ElementGuid       = this.shellElement.GetElementGuid(),
               LineIndex         = this.edgeId - 1,
               LoadCombinationGuid   = this.loadCombinationGuid,
               Length            = this.edge.GetLength(), 
               ForceDistribution = this.edge.GetForceDistribution()
             };
    }

    private DimensionResult MultipleEdgeResult()
    {
      ForceDistribution forceDistribution = new ForceDistribution();

      IEnumerable<ForceDistribution> forceDistributions = this.edgesSameId.Select(plasticEdge => plasticEdge.GetForceDistribution());
      foreach (ForceDistribution distribution in forceDistributions)
      {
        forceDistribution.X.AddRange(distribution.X);
        forceDistribution.Y.AddRange(distribution.Y);
        forceDistribution.Z.AddRange(distribution.Z);
      }
      // Pieces from all same-id edges are appended in edge order before MergeSmallTolerances runs
      // on the combined lists.
      forceDistribution.MergeSmallTolerances();

      // Length is the straight distance from the first piece's start point to the last piece's end
      // point, not the sum of the piece lengths.
      return new DimensionResult
             {
               ElementGuid  = this.shellElement.GetElementGuid(),
               LineIndex    = edgeId - 1,
               LoadCombinationGuid = this.loadCombinationGuid,
               Length       = new Point3D(this.edgesSameId.First().Get3DLineSegment().Point1, this.edgesSameId.Last().Get3DLineSegment().Point2).GetLength(),
               ForceDistribution = forceDistribution
             };
    }
  }
}
