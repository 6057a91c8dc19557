/*
 * Gathers the bar elements held by the building selector's current ElementsObject into the
 * groupings that callers need. Collections are split into beams, columns, trusses, fictitious
 * bars, anchorages and bars intersecting the set plane, and the combined methods concatenate these
 * lists. Trusses that appear in an anchorage can be filtered out. The class also builds string
 * keys from anchorage or bar data plus the selector's current storey and load combination, and
 * projects a bar's crossing point with the set plane into 2D.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Selector.Elements;
using PrefabPrint.Services.Shell;

namespace PrefabPrint.Services.Element.Builder
{
  class BarSelector : IBarSelector
  {
    private readonly BuildingSelector buildingSelector;

    public BarSelector(BuildingSelector buildingSelector)
    {
      this.buildingSelector = buildingSelector;
    }

    #region Bars

    public IEnumerable<IElementDefinition<IBarMark>> GetBeams()
    {
      return buildingSelector.ElementsObject.Beams;
    }

    public IEnumerable<IElementDefinition<IBarMark>> GetColumns()
    {
      return buildingSelector.ElementsObject.Columns;
    }

    public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetAllFictitiousBars()
    {
      return buildingSelector.ElementsObject.FictitiousBars;
    }

    public IEnumerable<IElementDefinition<IBarMark>> GetAllTrusses()
    {
      return buildingSelector.ElementsObject.Trusses;
    }

    /// <summary>
    /// Any truss referenced by an anchorage is removed; because LINQ Except returns a distinct set,
    /// duplicate trusses in the source list also collapse to one.
    /// </summary>
    public IEnumerable<IElementDefinition<IBarMark>> GetNotAnchorageTrusses()
    {
      var allTrusses = GetAllTrusses().ToList();
      var trusses = GetRebarAnchorage().Select(x => x.Truss);
      
      return allTrusses.Except(trusses).ToList();
    }

    public IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingSetPlane()
    {
      return buildingSelector.ElementsObject.IntersectingBars;
    }

    public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingSetPlane()
    {
      return buildingSelector.ElementsObject.IntersectingFictitiousBars;
    }
    
    /// <summary>
    /// Physical intersecting bars come first, then fictitious ones; both widen to IBarLocationMark
    /// through covariance.
    /// </summary>
    public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsIntersectingSetPlane()
    {
      var list = new List<IElementDefinition<IBarLocationMark>>();
      list.AddRange(GetBarsIntersectingSetPlane());
      list.AddRange(GetFictitiousBarsIntersectingSetPlane());
      return list;
    }

    #endregion

    #region Anchorage

    public IEnumerable<IAnchorage> GetRebarAnchorage()
    {
      return buildingSelector.ElementsObject.Anchorage;
    }

    /// <summary>
    /// The key is three values run together with no separator: the truss element Guid, the storey
    /// height, and the current load combination Guid. With no current storey the height is 0, so a
    /// key reads as guid + "0" + guid. The height is formatted by string interpolation, which uses
    /// the current culture.
    /// </summary>
    public string GetRebarAnchorageReference(IAnchorage anchorage)
    {
      var storeyHeight = 0.0;
      if (buildingSelector.Location.Get.Storey() != null)
        storeyHeight = buildingSelector.Location.Get.Storey().Height;

      return $"{anchorage.Truss.Element.Guid}{storeyHeight}{buildingSelector.Loads.Get.LoadCombination().Guid}";
    }

    /// <summary>
    /// Built the same way as the anchorage key, with the placement in place of the storey height.
    /// The key only matches when the same load combination is current.
    /// </summary>
    public string GetBarLoadReference(Guid barElementGuid, Double placement)
    {
      return $"{barElementGuid}{placement}{buildingSelector.Loads.Get.LoadCombination().Guid}";
    }

    #endregion

    #region OnPlane
    
    /// <summary>
    /// Includes every truss, including those used by anchorages; see
    /// GetBarsOnPlaneExcludingAnchorages for the filtered version.
    /// </summary>
    public IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlane() 
    {
      var list = new List<IElementDefinition<IBarMark>>();
      list.AddRange(GetBeams());
      list.AddRange(GetColumns());
      list.AddRange(GetAllTrusses());
      return list;
    }

    public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlane()
    {
      var list = new List<IElementDefinition<IBarLocationMark>>();
      list.AddRange(GetBarsOnPlane());
      list.AddRange(GetAllFictitiousBars());
      return list;
    }

    #endregion

    #region Excluding anchorages

    public IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlaneExcludingAnchorages() 
    {
      var list = new List<IElementDefinition<IBarMark>>();
      list.AddRange(GetBeams());
      list.AddRange(GetColumns());
      list.AddRange(GetNotAnchorageTrusses());
      return list;
    }

    /// <summary>
    /// Same as GetAllBarsOnPlane except that anchored trusses are dropped; fictitious bars are
    /// always kept.
    /// </summary>
    public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlaneExcludingAnchorages()
    {
      var list = new List<IElementDefinition<IBarLocationMark>>();
      list.AddRange(GetBeams());
      list.AddRange(GetColumns());
      list.AddRange(GetNotAnchorageTrusses());
      list.AddRange(GetAllFictitiousBars());
      return list;
    }

    #endregion

    #region All

    /// <summary>
    /// The on-plane and intersecting lists are joined with no de-duplication, so a bar found in
    /// both collections appears twice.
    /// </summary>
    public IEnumerable<IElementDefinition<IBarLocationMark>> SelectAll()
    {
      var list = new List<IElementDefinition<IBarLocationMark>>();
      list.AddRange(GetAllBarsOnPlane());
      list.AddRange(GetBarsIntersectingSetPlane());
      list.AddRange(GetFictitiousBarsIntersectingSetPlane());
      return list;
    }

    #endregion

    /// <summary>
    /// A segment runs from the element placement to the last point of the mark's edge, transformed
    /// from local to global with the element's quaternion. The segment is intersected with the
    /// selector's plane, and the hit point is flattened to 2D with the selector's quaternion.
    /// </summary>
    public Common.Geometry.Point2D GetBar2DIntersectingPointOnPlane(IElementDefinition<IBarLocationMark> bar)
    {
      return buildingSelector.Get.Plane().GetIntersectingPointOnPlaneBetweenPoints(bar.Element.Placement,bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement)).TransformToPoint2D(buildingSelector.Get.Quaternion());
    }

    /// <summary>
    /// Explicit interface implementation that returns the runtime type of this selector.
    /// </summary>
    Type IFluentInterface.GetType()
    {
      return GetType();
    }
  }
}
