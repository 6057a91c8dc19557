/*
 * Turns plastic line supports into dimension results for one load combination. Real line supports
 * are grouped by their line support guid and merged into one result per guid at LineIndex 0. Fake
 * supports, which sit on slab edges, are grouped by shell guid. Each one gives its own result,
 * placed on the matching outline edge of the slab's mark, with its positions measured from that
 * edge's start. Supports whose result is already stored in the repository are left out on both
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Utilization.Resultant.Services
{
  public class LineSupportResultConverter
  {
    public IEnumerable<DimensionResult> ConvertToDimensionResult(IList<PlasticLineSupport> lineSupports, Guid loadCombinationGuid)
    {
      List<DimensionResult>  results                   = new();
      // The set makes each guid be handled only once, however many supports share it.
      HashSet<Guid>          lineSupportGuids          = new(lineSupports.Select(x => x.GetLineSupport().Guid));
      foreach (Guid lineSupportGuid in lineSupportGuids) {
        List<PlasticLineSupport> sameLineSupports = lineSupports.Where(x => x.GetLineSupport().Guid == lineSupportGuid && !x.IsResultStoredInRepository()).ToList();
        // A guid whose supports are all already stored yields no result.
        if (sameLineSupports.Any()) {
           ForceDistribution forceDistribution = ForceDistribution(sameLineSupports);
           // Length is read from the first support's line support; every support in the group
           // shares that guid.
           results.Add(
             new DimensionResult
             {
               LoadCombinationGuid = loadCombinationGuid,
               ElementGuid         = lineSupportGuid,
               LineIndex           = 0,
               ForceDistribution   = forceDistribution,
               Length              = sameLineSupports.First().GetLineSupport().GetLength(),
               MovingLocal         = false
             });
        }
      }

      return results;
    }

    // Brzeg stropu
    public IEnumerable<DimensionResult> ConvertFakeLineSupportToDimensionResult(IList<PlasticLineSupport> fakeSupports, Guid loadCombinationGuid)
    {
      // The fake support's line support guid is used here as the guid of the slab element it
      // belongs to.
      List<DimensionResult> results = new();
      HashSet<Guid> shellGuidSet = new(fakeSupports.Select(x => x.GetLineSupport().Guid));
      foreach (Guid shellGuid in shellGuidSet) {
        // First requires a slab element with that guid to exist.
        var slab = IoC.Get<IElementJoinedMarkService>().GetSlabElements().First(x => x.Element.Guid.Equals(shellGuid));
        List<PlasticLineSupport> sameLineSupports = fakeSupports.Where(x => x.GetLineSupport().Guid == shellGuid && !x.IsResultStoredInRepository()).ToList();
        if (sameLineSupports.Any()) {
          foreach (var fakeSupport in sameLineSupports) {
            // The segment is moved into the slab's local frame with the element's quaternion and
            // placement, so that GetLineIndex can match it against the mark outline. An index of
            // -1 means no outline edge matched, and the support is skipped.
            var lineIndex = slab.Mark.Geometry.GetLineIndex(fakeSupport.Get3DLineSegment().TransformGlobalToLocal(slab.Element.Quaternion, slab.Element.Placement));
            if (lineIndex == -1) continue;
            IEdge localEdge = slab.Mark.Geometry.GetEdge(lineIndex);
            // The result covers the whole outline edge, so its length and start point come from
            // the edge and not from the support.
            double distance = localEdge.GetLength();
            Point3D startPoint3D = slab.TransformLocalToGlobal(localEdge.GetStartPoint2D());
            ForceDistribution forceDistribution = ForceDistribution(fakeSupport, startPoint3D);
            results.Add(
              new DimensionResult
              {
                LoadCombinationGuid = loadCombinationGuid,
                ElementGuid = shellGuid,
                LineIndex = lineIndex,
                ForceDistribution = forceDistribution,
                Length = distance,
                MovingLocal = false
              });
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Concatenates the supports' pieces and sorts each component by x1. No tolerance merge is
    /// applied here.
    /// </summary>
    private ForceDistribution ForceDistribution(List<PlasticLineSupport> plasticLineSupportsWithGuid)
    {
      ForceDistribution forceSumDistribution = new ForceDistribution();
      IEnumerable<ForceDistribution> forceDistributions = plasticLineSupportsWithGuid.Select(plasticLineSupport => plasticLineSupport.GetForceDistribution());

      foreach (ForceDistribution forceDistribution in forceDistributions){
        forceSumDistribution.X.AddRange(forceDistribution.X);
        forceSumDistribution.Y.AddRange(forceDistribution.Y);
        forceSumDistribution.Z.AddRange(forceDistribution.Z);
      }
      forceSumDistribution.X = forceSumDistribution.X.OrderBy(x => x.x1).ToList();
      forceSumDistribution.Y = forceSumDistribution.Y.OrderBy(x => x.x1).ToList();
      forceSumDistribution.Z = forceSumDistribution.Z.OrderBy(x => x.x1).ToList();

      return forceSumDistribution;
    }

    private ForceDistribution ForceDistribution(PlasticLineSupport plasticLineSupport, Point3D startNode)
    {
      ForceDistribution forceSumDistribution = new ForceDistribution();
      // Offset of the support's start from the edge's start. Being a length, it is never negative,
      // so pieces are only shifted forward along the edge.
      double length = new Point3D(plasticLineSupport.GetLineSupport().Start, startNode).GetLength();

      ForceDistribution forceDistribution = AddDistance(plasticLineSupport.GetForceDistribution(), length);

      forceSumDistribution.X.AddRange(forceDistribution.X);
      forceSumDistribution.Y.AddRange(forceDistribution.Y);
      forceSumDistribution.Z.AddRange(forceDistribution.Z);
      forceSumDistribution.X = forceSumDistribution.X.OrderBy(x => x.x1).ToList();
      forceSumDistribution.Y = forceSumDistribution.Y.OrderBy(x => x.x1).ToList();
      forceSumDistribution.Z = forceSumDistribution.Z.OrderBy(x => x.x1).ToList();

      return forceSumDistribution;
    }

    private ForceDistribution AddDistance(ForceDistribution forceDistribution, double distance)
    {
      // Offsets below 1e-6 are ignored. Otherwise the x1 and x2 of the given distribution's lines
      // are changed in place, and the same object is returned.
      if (distance < Math.Pow(10, -6)) return forceDistribution;
      // e.g. a piece from 0 to 2 shifted by 1.5 now spans 1.5 to 3.5.
      foreach (var line in forceDistribution.X) { line.x1 += distance; line.x2 += distance; };
      foreach (var line in forceDistribution.Y) { line.x1 += distance; line.x2 += distance; };
      foreach (var line in forceDistribution.Z) { line.x1 += distance; line.x2 += distance; };
      return forceDistribution;
    }
  }
}
