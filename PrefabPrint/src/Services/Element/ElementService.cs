/*
 * Resolves elements to their marks by searching the cover, fictitious shell, slab, panel, bar and
 * fictitious bar repositories in that fixed order, and uses the resolved mark to answer type,
 * geometry, material and thickness queries. Plane discovery collects the planes of plane-type
 * elements and reduces them to unique planes through the plane manager. GetUniquePlanes puts the
 * grid-line planes that have elements first, in name order. Storey assignment gives each element
 * that has a placement but no storey one derived from its highest elevation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Geometry.Common;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Element
{
  public class ElementService : IElementService
  {
    private readonly IUnitOfWork unitOfWork;
    private readonly IPlaneManager planeManager;

    public ElementService(IUnitOfWork unitOfWork, IPlaneManager planeManager)
    {
      this.unitOfWork = unitOfWork;
      this.planeManager = planeManager;
    }

    #region Public methods

    /// <summary>
    /// Column is counted as a plane type here together with plates, walls, covers and fictitious
    /// shells. Each call resolves the mark through the full repository chain.
    /// </summary>
    public bool IsPlane(Guid elementGuid)
    {
      var type = GetElementType(elementGuid);
      return type == ElementType.Plate || type == ElementType.Wall || type == ElementType.Cover || type == ElementType.FictitiousShell || type == ElementType.Column;
    }

    /// <summary>
    /// For plane types the mark is cast to ICoverMark for its geometry; every other type yields
    /// null.
    /// </summary>
    public IGeometry GetGeometry(Domain.Models.Dimension.ElementDefinition.IElement element)
    {
      if (IsPlane(element.Guid))
      {
        return ((ICoverMark)GetElementMark(element.Guid)).Geometry;
      }

      return null;
    }

    /// <summary>
    /// Marks that are planes but not physical planes return null before any lookup. A physical
    /// plane takes its material from the slab mark. A bar takes the first material listed for its
    /// start section.
    /// </summary>
    public IMaterial GetMaterial(Guid elementGuid)
    {
      var mark = GetElementMark(elementGuid);

      if(!mark.IsPhysicalPlane() && mark.IsPlane())
        return null;
      
      var isPlane = GetElementMark(elementGuid).IsPhysicalPlane();
      var isBar = GetElementMark(elementGuid).IsPhysicalBar();

      if (isPlane)
      {
        var slab = (ISlabMark) GetElementMark(elementGuid);
        return unitOfWork.MaterialRepository.Get(slab.Material);
      }

      if (isBar)
      {
        var bar = (IBarMark) GetElementMark(elementGuid);
        var materialGuid = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.StartSection).First();
        return unitOfWork.MaterialRepository.Get(materialGuid);
      }

      return null;
    }

    /// <summary>
    /// Non-physical planes and bars give 0 rather than a thickness.
    /// </summary>
    public double GetShellThickness(Guid elementGuid)
    {
      return GetElementMark(elementGuid).IsPhysicalPlane() ? ((IThicknessMark)GetElementMark(elementGuid)).Thickness : 0;
    }

    /// <summary>
    /// A default storey is created first so that the elevation lookup has a storey to match.
    /// Elements that already have a storey, or that have no placement, are skipped. The elevation
    /// is rounded to 4 decimals, so 3.00000004 is looked up as 3.0.
    /// </summary>
    public void SetStoreyForElementsWithNone()
    {
      unitOfWork.StoreyRepository.CreateDefaultIfNoneExist();
      var elements = unitOfWork.ElementRepository.GetAll();

      foreach (var element in elements)
      {
        if(element.Storey != Guid.Empty || element.Placement == null)
          continue;

        var elementMark = GetElementMark(element.Guid);
        element.Storey = unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(Math.Round(elementMark.MaximumElevationHeight(element),4));
      }
    }

    /// <summary>
    /// Stops at the first repository that holds the Guid, checking in the order cover, fictitious
    /// shell, slab, panel. Bars are not searched. An error is logged when none matches.
    /// </summary>
    public ICoverMark GetCoverMarkFromMark(Guid markGuid)
    {
      var cover = unitOfWork.CoverRepository.Get(markGuid);
      if (cover != null)
        return cover;

      var fictitiousShell = unitOfWork.FictitiousShellRepository.Get(markGuid);
      if (fictitiousShell != null)
        return fictitiousShell;

      var slab = unitOfWork.SlabRepository.Get(markGuid);
      if (slab != null)
        return slab;

      var panel = unitOfWork.PanelRepository.Get(markGuid);
      if (panel != null)
        return panel;

      IoC.Logger.Error("Cover not found");

      return null;
    }

    /// <summary>
    /// Searches in the same order as GetCoverMarkFromMark and then bars and fictitious bars. An
    /// error is logged only when the element itself is missing; a mark found in no repository
    /// returns null without a log.
    /// </summary>
    public IElementMark GetElementMark(Guid elementGuid)
    {
      var element = unitOfWork.ElementRepository.Get(elementGuid);
      if (element != null)
      {
        var cover = unitOfWork.CoverRepository.Get(element.MarkGuid);
        if (cover != null)
          return cover;

        var fictitiousShell = unitOfWork.FictitiousShellRepository.Get(element.MarkGuid);
        if (fictitiousShell != null)
          return fictitiousShell;

        var slab = unitOfWork.SlabRepository.Get(element.MarkGuid);
        if (slab != null)
          return slab;

        var panel = unitOfWork.PanelRepository.Get(element.MarkGuid);
        if (panel != null)
          return panel;

        var bar = unitOfWork.BarRepository.Get(element.MarkGuid);
        if (bar != null)
          return bar;

        var fictitiousBar = unitOfWork.FictitiousBarRepository.Get(element.MarkGuid);
        if (fictitiousBar != null)
          return fictitiousBar;
      }
      else
        IoC.Logger.Error("Empty element guid found");

      return null;
    }

    /// <summary>
    /// The result is materialized at once, so all lookups run here, and any Guid that cannot be
    /// resolved gives a null entry.
    /// </summary>
    public IEnumerable<IElementMark> GetElementMarks(IEnumerable<Guid> elementGuids)
    {
      return elementGuids.Select(GetElementMark).ToList();
    }

    public bool AnyElementsOnPlane(Plane plane)
    {
      return GetElementsOnPlane(plane).Any();
    }

    public ElementType GetElementType(Guid elementGuid)
    {
      return GetElementMark(elementGuid).Type;
    }

    #region Planes 

    /// <summary>
    /// Only vertical planes from printed physical elements are kept, but grid-line planes are kept
    /// whatever their orientation as long as an element lies on them. Grid-line planes come first
    /// in name order. Printed planes equal to any grid-line plane are dropped and the rest are
    /// appended after them.
    /// </summary>
    public IEnumerable<Plane> GetUniquePlanes()
    {
      var planes = GetUniquePlanesToPrintWithPhysicalElements().Where(plane => plane.IsVerticalPlane()).ToList();
      
      var gridLinePlanes = unitOfWork.GridLineRepository
        .GetAllGridLinesOrderedByName()
        .Select(gridLine => gridLine.GetPlane())
        .Where(AnyElementsOnPlane)
        .ToList();

      var restOfPlanes = planes.Where(plane => !gridLinePlanes.Any(x => x.Equals(plane))).ToList();

      gridLinePlanes.AddRange(restOfPlanes);

      return gridLinePlanes;
    }

    /// <summary>
    /// The list of physical planes and the value 8 are passed as they are to the plane manager,
    /// which produces the unique set.
    /// </summary>
    public IEnumerable<Plane> GetUniquePlanesWithPhysicalElements()
    {
      var physicalPlanes = GetPhysicalPlanes();
      return planeManager.GetUniquePlanes(physicalPlanes, 8);
    }


    public IEnumerable<Plane> GetUniquePlanesToPrintWithPhysicalElements()
    {
      var physicalPlanes = GetPhysicalPlanesToPrint();
      return planeManager.GetUniquePlanes(physicalPlanes, 8);
    }

    /// <summary>
    /// The filtering runs over the combined grid-line and printed list from GetUniquePlanes.
    /// </summary>
    public IEnumerable<Plane> GetUniqueHorizontalPlanes()
    {
      return planeManager.GetHorizontalPlanes(GetUniquePlanes());
    }

    public IEnumerable<Plane> GetUniqueVerticalPlanes()
    {
      return planeManager.GetVerticalPlanes(GetUniquePlanes());
    }

    #endregion

    #endregion

    #region Private methods
   

    /// <summary>
    /// Plane-type elements match only when their own plane equals the given plane. All other
    /// elements match when their placement and the left vector of their quaternion lie on the
    /// plane, with 6 passed to IsOnPlane.
    /// </summary>
    public IEnumerable<Domain.Models.Dimension.ElementDefinition.IElement> GetElementsOnPlane(Plane plane)
    {
      var elements = new List<Domain.Models.Dimension.ElementDefinition.IElement>();
      foreach (var element in unitOfWork.ElementRepository.GetAll())
      {
        if (IsPlane(element.Guid))
        {
          if (plane.Equals(element.GetPlane()))
          {
            elements.Add(element);
          }
        }
        else if (plane.IsOnPlane(element.Placement, element.Quaternion.GetLeftVector(), 6))
        {
          elements.Add(element);
        }
      }

      return elements;
    }

    /// <summary>
    /// Fictitious shells are excluded, so planes come only from plates, walls, covers and columns.
    /// </summary>
    private IEnumerable<Plane> GetPhysicalPlanes()
    {
      var list = new List<Plane>();

      foreach (var element in unitOfWork.ElementRepository.GetAll().Where(x => GetElementType(x.Guid) != ElementType.FictitiousShell))
      {
        if (IsPlane(element.Guid))
          list.Add(element.GetPlane());
      }

      return list;
    }

    /// <summary>
    /// Same as GetPhysicalPlanes, but also limited to elements flagged as printed.
    /// </summary>
    private IEnumerable<Plane> GetPhysicalPlanesToPrint()
    {
      var list = new List<Plane>();
      foreach (var element in unitOfWork.ElementRepository.GetAll().Where(x => x.IsElementPrinted && GetElementType(x.Guid) != ElementType.FictitiousShell))
      {
        if (IsPlane(element.Guid))
          list.Add(element.GetPlane());
      }

      return list;
    }

    #endregion
 
  }
}
