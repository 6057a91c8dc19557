/*
 * Merges point loads into resultant loads. Loads are split into forces and moments, then grouped
 * by parallel direction, then by exact placement, then by assigned element. Each final group is
 * summed into one copy of its first load. Loads of any other LoadType are left out of the result,
 * and a group whose sum lies within the decimal precision of zero is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Settings;
using Domain.DataTransferObject.Enums;
using Common.FileManagement;

namespace PrefabPrint.Services.Loads.Join
{
  public class JoinPointLoads
  {
    private readonly IDecimalSettings decimalSettings;

    public JoinPointLoads(IDecimalSettings decimalSettings)
    {
      this.decimalSettings = decimalSettings;
    }

    public IEnumerable<IPointLoad> Join(IEnumerable<IPointLoad> loads)
    {
      return JoinLoadsWithSameType(loads.ToList());
    }

    private IEnumerable<IPointLoad> JoinLoadsWithSameType(IReadOnlyCollection<IPointLoad> loads)
    {
      var joinedLoads = new List<IPointLoad>();
      joinedLoads.AddRange(JoinPointLoadsSameDirection(loads.Where(x => x.LoadType == LoadType.Force).ToList()));
      joinedLoads.AddRange(JoinPointLoadsSameDirection(loads.Where(x => x.LoadType == LoadType.Moment).ToList()));

      return joinedLoads;
    }

    private IEnumerable<IPointLoad> JoinPointLoadsSameDirection(IReadOnlyCollection<IPointLoad> loads)
    {
      var joinedLoads = new List<IPointLoad>();

      foreach (var direction in GetUniqueDirections(loads))
      {
        // Collects every load parallel to this representative direction; GetUniqueDirections keeps
        // the first direction met in each parallel set as its representative.
        var loadsWithSameDirection = loads.Where(x => x.Direction.IsParallel(direction, 6)).ToList();

        joinedLoads.AddRange(JoinLoadsOnSamePlacement(loadsWithSameDirection));
      }

      return joinedLoads;
    }

    private IEnumerable<Point3D> GetUniqueDirections(IEnumerable<IPointLoad> loads)
    {
      var uniqueDirections = new List<Point3D>();

      foreach (var load in loads)
      {
        if (!uniqueDirections.Any(x => x.IsParallel(load.Direction, 6)))
        {
          uniqueDirections.Add(load.Direction);
        }
      }

      return uniqueDirections;
    }

    private IEnumerable<IPointLoad> JoinLoadsOnSamePlacement(IReadOnlyCollection<IPointLoad> loads)
    {
      var joinedLoads = new List<IPointLoad>();

      foreach (var placement in GetUniquePlacements(loads))
      {
        // Placements are matched with Equals and no tolerance, unlike the direction grouping.
        var loadsAtPlacement = loads.Where(load => load.Placement.Equals(placement)).ToList();

        joinedLoads.AddRange(JoinUniqueAssignedToElementGuid(loadsAtPlacement));
      }

      return joinedLoads;
    }

    private IEnumerable<Point3D> GetUniquePlacements(IEnumerable<IPointLoad> loads)
    {
      var uniquePlacements = new List<Point3D>();

      foreach (var load in loads)
      {
        if (!uniquePlacements.Any(x => load.Placement.Equals(x)))
        {
          uniquePlacements.Add(load.Placement);
        }
      }

      return uniquePlacements;
    }

    /// <summary>
    /// With fewer than two distinct non-empty element Guids, all loads at the placement are summed
    /// together, including those with an empty Guid. With two or more, each element's loads are
    /// summed separately, and loads with an empty Guid match no group and are left out.
    /// </summary>
    public IEnumerable<IPointLoad>? JoinUniqueAssignedToElementGuid(IReadOnlyCollection<IPointLoad> loads)
    {
      var joinedLoads = new List<IPointLoad>();

      var uniqueElementGuids =
        loads
          .Select(x => x.AssignedToElementGuid)
          .Distinct()
          .Where(guid => guid != Guid.Empty)
          .ToList();

      if (uniqueElementGuids.Count < 2)
      {
        var joinedLoad = JoinSpecificLoads(loads);
        if (joinedLoad == null)
        {
          return new List<IPointLoad>();
        }
        joinedLoads.Add(joinedLoad);
      }
      else
      {
        foreach (var guid in uniqueElementGuids)
        {
          var sameGuidLoads = loads.Where(x => x.AssignedToElementGuid == guid).ToList();
          var joinedLoad = JoinSpecificLoads(sameGuidLoads);

          // If an element's loads cancel out, only that element's sum is dropped.
          if (joinedLoad == null)
          {
            continue;
          }

          joinedLoads.Add(joinedLoad);
        }
      }

      return joinedLoads;
    }

    /// <summary>
    /// Sums into a copy of the first load, so the result keeps that load's direction and other
    /// data. For example, 5 along +Z followed by 3 along -Z gives 2 along +Z. A direction at right
    /// angles has a zero dot product and is added. An empty group returns null.
    /// </summary>
    private IPointLoad JoinSpecificLoads(IReadOnlyCollection<IPointLoad> loads)
    {
      var load = loads.FirstOrDefault();
      if (load == null)
      {
        return null;
      }

      var joinedLoad = load.DeepCopy();
      joinedLoad.Value = 0;
      foreach (var sameGuidLoad in loads)
      {
        var directionMultiplier = 1;
        // The sign of the dot product decides; only loads pointing the opposite way are subtracted.
        if (joinedLoad.Direction.DotProduct(sameGuidLoad.Direction) < 0)
        {
          directionMultiplier *= -1;
        }

        joinedLoad.Value += (sameGuidLoad.Value * directionMultiplier);
      }

      // The sum must exceed 10 to the power of minus the decimal count. With 3 decimals the
      // threshold is 0.001, so a sum of 0.0004 returns null.
      if (Math.Abs(joinedLoad.Value) > Math.Pow(10, -decimalSettings.Values()))
      {
        return joinedLoad;
      }

      return null;
    }
  }
}
