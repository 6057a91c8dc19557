/*
 * Splits each line load that is not yet tied to an element into per-element pieces, and replaces
 * the original loads with those pieces. Each piece is a copy trimmed to where the load crosses a
 * shell's outline or runs along a bar. Assign first caches the unique planes and, for each plane
 * index, the shells on that plane and the full bar list. The private lookups read these caches, so
 * Assign must fill them before any lookup runs. Loads that touch no element, or whose pieces
 * overlap, are reported in a warning dialog and removed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.LoadErrors;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Common.Enum;
using Common.FileManagement;

namespace PrefabPrint.Services.Loads.Assign
{
  public class AssignLineLoads
  {
    private readonly IUnitOfWork unitOfWork;
    private readonly IElementJoinedMarkService elementJoinedMarkService;
    private readonly IElementService elementService;

    /// <summary>
    /// Keyed by position in uniquePlanes; each list holds the shell elements that GetOnPlane
    /// matched for that plane.
    /// </summary>
    private Dictionary<int, List<IElementDefinition<ICoverMark>>>? elements;
    /// <summary>
    /// Keyed like elements, but every entry holds the same list of all bar elements, whatever the
    /// plane.
    /// </summary>
    private Dictionary<int, List<IElementDefinition<IBarLocationMark>>>? bars;
    /// <summary>
    /// Element whose local 2D system serves as the shared frame for comparing one load's pieces;
    /// GetLineLoadSegments overwrites it for each load.
    /// </summary>
    private IElement? firstElement;
    private List<Plane>? uniquePlanes;

    public AssignLineLoads(
      IUnitOfWork unitOfWork,
      IElementJoinedMarkService elementJoinedMarkService,
      IElementService elementService)
    {
      this.unitOfWork = unitOfWork;
      this.elementJoinedMarkService = elementJoinedMarkService;
      this.elementService = elementService;
    }

    public void Assign()
    {
      var sw = Stopwatch.StartNew();

      // The plane order fixes the dictionary keys below: index i in both dictionaries belongs to
      // uniquePlanes[i], and GetPlaneIndexesLineLoadIsOn depends on this.
      uniquePlanes = elementService.GetUniquePlanes().ToList();

      elements = new Dictionary<int, List<IElementDefinition<ICoverMark>>>();
      bars = new Dictionary<int, List<IElementDefinition<IBarLocationMark>>>();

      int index = 0;
      foreach (var plane in uniquePlanes)
      {
        elements.Add(index, elementJoinedMarkService.GetFEMShellElements().GetOnPlane(plane, 7).ToList());
        bars.Add(index, elementJoinedMarkService.GetAllBarElements().ToList());

        index++;
      }

      var unassignedLoads = AssignLineLoadsToElements();

      sw.Stop();
      IoC.Logger.Info($"Line loads assign time {sw.ElapsedMilliseconds} milliseconds");

      if (unassignedLoads.Any())
      {
        IoC.Logger.Error($"The following line loads could not be assigned to elements:\r\n{unassignedLoads.GetStringMessage()}");
        OnMultipleElementsErrorMessage();
        // Loads that got no pieces are reported first and then deleted from the repository.
        unitOfWork.LineLoadRepository.RemoveRange(unassignedLoads);
      }

      // This clears the source loads that were split; the segments added earlier each carry an
      // element Guid, which CreateLineLoadForLineSegment sets.
      unitOfWork.LineLoadRepository.RemoveRange(unitOfWork.LineLoadRepository.GetAllLoadsNotAssignedToElement());

      unitOfWork.PointLoadRepository.RefreshPerformanceDictionary();
    }

    /// <summary>
    /// Returns the source loads that produced no pieces. Pieces from all other loads are collected
    /// and added to the repository in one batch after the loop has finished enumerating.
    /// </summary>
    private List<ILineLoad3D> AssignLineLoadsToElements()
    {
      var unassignedLoads = new List<ILineLoad3D>();
      var lineLoadSegments = new List<ILineLoad3D>();

      foreach (var lineLoad in unitOfWork.LineLoadRepository.GetAllLoadsNotAssignedToElement())
      {
        var segments = GetLineLoadSegments(lineLoad);
        // An empty result covers two cases: a load that touches no element, and a load whose
        // pieces overlap each other.
        if (segments == null || !segments.Any())
        {
          unassignedLoads.Add(lineLoad);
          continue;
        }

        lineLoadSegments.AddRange(segments);
      }

      unitOfWork.LineLoadRepository.AddRange(lineLoadSegments);

      return unassignedLoads;
    }

    private static void OnMultipleElementsErrorMessage()
    {
      var loadErrorsLanguage = new LoadErrorsLanguage();

      var logVm = new MessageLogBoxDialogViewModel
      {
        Title = loadErrorsLanguage.LineLoadError,
        Icon = InformationTypeEnum.Warning
      };

      logVm.MessageStringBuilder.Append(loadErrorsLanguage.LineLoadOnMultipleElements);
      IoC.UI.ShowMessageLogThreadSafe(logVm);
    }

    /// <summary>
    /// Builds the pieces of one load. Each intersecting shell gives one copy per outline-clipped
    /// stretch of the load's projection, and each intersecting bar gives one copy over the stretch
    /// where the projection overlaps the bar's edge. Every piece is also mapped into firstElement's
    /// local 2D system, so pieces from different elements can be compared. If they overlap, the
    /// load would be assigned twice, and an empty list is returned instead.
    /// </summary>
    private List<ILineLoad3D>? GetLineLoadSegments(ILineLoad3D lineLoad3D)
    {
      var intersections = new List<LineSegment2D>();
      var shellsLineLoadIntersects = GetShellsLineLoadIntersects(lineLoad3D);
      var barsLineLoadIntersects = GetBarsLineLoadIntersects(lineLoad3D);

      var lineLoads = new List<ILineLoad3D>();

      if (!shellsLineLoadIntersects.Any() && !barsLineLoadIntersects.Any())
      {
        return lineLoads;
      }

      // Shells take precedence as the reference frame; a bar is used only when no shell is hit.
      firstElement = shellsLineLoadIntersects.Any()
        ? shellsLineLoadIntersects[0].Element
        : barsLineLoadIntersects[0].Element;

      foreach (var lineIntersection in shellsLineLoadIntersects)
      {
        var line2DToCheck = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(lineIntersection.Element);
        // The outline can clip the projected line into several stretches. For example, a line that
        // leaves and re-enters a concave outline gives two stretches and so two load copies.
        foreach (var segement in lineIntersection.Mark.Geometry.GetOuterGeometryIntersectingLineSegments(line2DToCheck))
        {
          lineLoads.Add(CreateLineLoadForLineSegment(segement, lineLoad3D, lineIntersection.Element));
          intersections.Add(LineSegment2D.NewLineSegment()
            .Point1(lineIntersection.Element.TransformToOtherLocal2DSystem(segement.Point1, firstElement))
            .Point2(lineIntersection.Element.TransformToOtherLocal2DSystem(segement.Point2, firstElement)));
        }
      }

      foreach (var lineIntersection in barsLineLoadIntersects)
      {
        var line2DToCheck = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(lineIntersection.Element);
        var segmentIntersections = line2DToCheck
          .GetIntersection(lineIntersection.Mark.Edge.GetLineSegment())
          .OnlyParallelIntersections()
          .ToleranceDefault();

        // Fewer than two points means the load only touches the bar edge at one point or misses
        // it, which leaves no stretch to load.
        if (segmentIntersections.Count < 2)
        {
          continue;
        }

        intersections.Add(LineSegment2D.NewLineSegment()
          .Point1(lineIntersection.Element.TransformToOtherLocal2DSystem(segmentIntersections[0], firstElement))
          .Point2(lineIntersection.Element.TransformToOtherLocal2DSystem(segmentIntersections[1], firstElement)));

        lineLoads.Add(CreateLineLoadForLineSegment(
          LineSegment2D
            .NewLineSegment()
            .Point1(segmentIntersections[0])
            .Point2(segmentIntersections[1]),
          lineLoad3D,
          lineIntersection.Element));
      }

      // Pieces and intersections are always added in pairs, so this is reached only when both
      // lists are empty.
      if (!intersections.Any())
      {
        return lineLoads;
      }
      
      var referenceLinesegment = intersections[0];
      // Overlap among the mapped pieces means the same stretch of load lies on more than one
      // element. The empty list makes the caller treat the load as unassigned, which triggers the
      // multiple-elements warning.
      if (!referenceLinesegment.AnyLineSegmentsOverlapping(intersections, 6))
      {
        return lineLoads;
      }

      return new List<ILineLoad3D>();
    }

    /// <summary>
    /// Shell candidates come only from the planes the load lies on. The bounding-box test is a
    /// cheap filter before the projected 2D checks.
    /// </summary>
    private List<IElementDefinition<ICoverMark>> GetShellsLineLoadIntersects(ILineLoad3D lineLoad3D)
    {
      var covers = new List<IElementDefinition<ICoverMark>>();
      foreach (var planeIndex in GetPlaneIndexesLineLoadIsOn(lineLoad3D))
      {
        var shells = elements[planeIndex];

        if (!shells.Any())
        {
          continue;
        }

        foreach (var shell in shells)
        {
          if (shell.Element == null || !lineLoad3D.IsBoxIntersecting(shell))
          {
            continue;
          }

          var lineSegment = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(shell.Element);

          // A shell counts as hit when a straight outline edge crosses the projected line, or when
          // the line lies inside the shell. Edges of other types are not tested for crossing.
          if (shell.Mark.Geometry.OuterGeometry.Edges.Any(edge =>
            edge.EdgeType == EdgeType.Line &&
            edge.IsIntersecting(lineSegment)))
          {
            covers.Add(shell);
          }
          else if (shell.Mark.Geometry.IsLineSegmentInside(lineSegment))
          {
            covers.Add(shell);
          }
        }
      }

      return covers;
    }

    /// <summary>
    /// A bar qualifies when its placement lies on the load line, the boxes intersect, the bar runs
    /// parallel to the load, and the projections overlap over a stretch rather than at a single
    /// point.
    /// </summary>
    private List<IElementDefinition<IBarLocationMark>> GetBarsLineLoadIntersects(ILineLoad3D lineLoad3D)
    {
      // If the load lies on no unique plane, the loop below never runs, so such a load gets no bar
      // pieces either.
      var barLocations = new List<IElementDefinition<IBarLocationMark>>();

      // Every plane index holds the same full bar list, so one index is enough.
      foreach (var planeIndex in GetPlaneIndexesLineLoadIsOn(lineLoad3D).Take(1))
      {
        foreach (var bar in bars[planeIndex])
        {
          if (bar.Element == null ||
            !lineLoad3D.IsPointOnLine(bar.Element.Placement) ||
            !lineLoad3D.IsBoxIntersecting(bar) ||
            !bar.GetBoundingBox3D().IsParallel(lineLoad3D))
          {
            continue;
          }

          var line2DToCheck = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(bar.Element);

          var elementBarPlacement = bar.Mark.GetLineSegment();
          if (elementBarPlacement == null)
          {
            continue;
          }

          var intersections = line2DToCheck
            .GetIntersection(elementBarPlacement)
            .OnlyParallelIntersections()
            .ToleranceDefault();

          if (intersections.Count >= 2)
          {
            barLocations.Add(bar);
          }
        }
      }

      return barLocations;
    }

    /// <summary>
    /// Returns the positions in uniquePlanes whose plane contains the load's 3D line. For example,
    /// planes [A, B, C] with the load on B give [1], which selects elements[1] and bars[1].
    /// </summary>
    private IEnumerable<int> GetPlaneIndexesLineLoadIsOn(ILineLoad3D lineLoad3D)
    {
      var lineLoad = lineLoad3D.Get3DLine();
      var onPlaneIndex = new List<int>();

      for (int i = 0; i < uniquePlanes.Count; i++)
      {
        if (uniquePlanes[i].IsOnPlane(lineLoad, 6))
        {
          onPlaneIndex.Add(i);
        }
      }

      return onPlaneIndex;
    }

    /// <summary>
    /// Returns null when no segment is given. The deep copy leaves the source load unchanged, and
    /// the new Guid keeps one load's pieces distinct. SelectPart trims the copy to the segment's
    /// endpoints, which the element maps back into 3D.
    /// </summary>
    private static ILineLoad3D? CreateLineLoadForLineSegment(LineSegment2D lineSegment2D, ILineLoad3D lineLoad3D, IElement element)
    {
      if (lineSegment2D == null)
      {
        return null;
      }

      var assignedLineLoad = lineLoad3D.DeepCopy();
      assignedLineLoad.Guid = Guid.NewGuid();
      assignedLineLoad.AssignedToElementGuid = element.Guid;

      return assignedLineLoad.SelectPart(
        element.Get3DLocation(lineSegment2D.Point1),
        element.Get3DLocation(lineSegment2D.Point2)
      );
    }
  }
}
