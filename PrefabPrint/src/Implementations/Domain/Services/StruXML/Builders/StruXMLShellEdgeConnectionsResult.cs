/*
 * Builds a StruXML results export for a set of slab elements. It gathers storeys, grid lines, line
 * loads (including reaction and anchorage loads) and point loads. MovedShells relocates the
 * shells, and the loads are carried into the relocated shells' frames. Point supports are placed
 * at the relocated shells' outline vertices before everything goes to the builder. GetGridLines
 * fills the shared planesOrdered list that GetRotatedWalls reads, so the grid lines must be built
 * before the walls are moved. The reaction load case is added to the builder's load combinations
 * before the reaction and anchorage loads query GetReactionLoadCases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Domain.DataTransferObject.Axis;
using Domain.DataTransferObject.Storey;
using Domain.DataTransferObject.Support;
using Domain.File.IO;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.Services.StruXML;
using Domain.Services.StruXML.Builders;
using Domain.UnitOfWork;
using PrefabPrint.StruXML.ExportFormat.SingleElement;
using PrefabPrint.StruXML.Results;

namespace PrefabPrint.Implementations.Domain.Services.StruXML.Builders;

public class StruXMLShellEdgeConnectionsResult : IStruXMLShellEdgeConnectionsResult
{
    private readonly IElementJoinedMarkService elementJoinedMarkService;
    private readonly IFileLocations fileLocations;
    private readonly IUnitOfWork unitOfWork;
    private readonly IStruXMLBuilder struXMLBuilder;
    private readonly AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter;
    private readonly MovedShells movedShells;
    private readonly WallReactionsStruXML wallReactionsStruXML;
    /// <summary>
    /// Vertical planes in grid-line layout order: matched named grid lines first, then unnamed
    /// ones. It is null until GetGridLines runs, and each call replaces it.
    /// </summary>
    private List<Plane> planesOrdered;

    public StruXMLShellEdgeConnectionsResult(
        IElementJoinedMarkService elementJoinedMarkService,
        IUnitOfWork unitOfWork, IFileLocations fileLocations,
        IStruXMLBuilder struXMLBuilder,
        AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter,
        MovedShells movedShells, WallReactionsStruXML wallReactionsStruXML)
    {
        this.elementJoinedMarkService = elementJoinedMarkService;
        this.fileLocations = fileLocations;
        this.unitOfWork = unitOfWork;
        this.struXMLBuilder = struXMLBuilder;
        this.anchorageForceToLineLoadConverter = anchorageForceToLineLoadConverter;
        this.movedShells = movedShells;
        this.wallReactionsStruXML = wallReactionsStruXML;
    }

    /// <summary>
    /// Runs the selection export over the Guid of every slab element the service returns.
    /// </summary>
    public void All()
    {
        ElementGuidSelection(elementJoinedMarkService.GetSlabElements().Select(x => x.Element.Guid));
    }

    public void ElementGuidSelection(IEnumerable<Guid> elementGuids)
    {
        var shellList = elementJoinedMarkService.GetSlabElements(elementGuids).ToList();
        var elementGuidList = shellList.Select(x => x.Element.Guid).ToList();
        // This query is deferred: material keys are made distinct first, so each material is
        // fetched from the repository once, when AddMaterials enumerates it.
        var materials = shellList.Select(x => x.Mark.Material).Distinct()
            .Select(x => unitOfWork.MaterialRepository.Get(x));
        var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllToPrint().ToList();
        struXMLBuilder.SetPath(fileLocations.LastFilePath).AddReactionLoadCaseToLoadCombinations(loadCombinations)
            .AddLoadCombinations(loadCombinations);
        // GetGridLines has to run here, ahead of GetRotatedWalls below, because it sets
        // planesOrdered as a side effect.
        var storeys = GetStoreys(shellList).ToList();
        var gridLines = GetGridLines(shellList).ToList();
        var lineLoads = unitOfWork.LineLoadRepository.GetLoadsAssignedToElements(elementGuidList).ToList();
        lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(elementGuidList));
        // Reaction loads read the reaction load cases from the builder, which only happens after
        // the load-combination step above.
        lineLoads.AddRange(GetShellReactions(shellList));
        lineLoads.AddRange(GetVerticalAnchorages(shellList));

        var newWalls = movedShells.GetRotatedWalls(shellList, storeys, planesOrdered).ToList();
        // Line loads with an absolute resultant of 0.3 or less are dropped, so a load with
        // resultant 0.2 never reaches the export.
        var rotatedLineLoads = RotateLineLoads(lineLoads.Where(x => 0.3 < x.GetResultantAbsolute()), shellList, newWalls);
        var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(elementGuidList).ToList();
        pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(elementGuidList));
        // Point loads are kept only when their absolute value exceeds 10^-3, so 0.0005 is dropped
        // and 0.002 is kept.
        var rotatedPointLoads =
            RotatePointLoads(pointLoads.Where(x => Math.Pow(10, - 3) < Math.Abs(x.Value)), shellList, newWalls);
        // Supports are generated from the relocated walls, so they sit where the exported shells
        // sit.
        AddPointSupports(newWalls);
        struXMLBuilder.AddMaterials(materials).AddLoadCases(unitOfWork.LoadCaseRepository.GetAll())
            .AddLineLoads(rotatedLineLoads)
            .AddPointLoads(rotatedPointLoads).AddAxis(gridLines).AddStorey(storeys);
        // Shells are added after all loads, axes and storeys, and BuildStruXMLResults is called
        // last.
        struXMLBuilder.AddShells(newWalls).BuildStruXMLResults();
    }

    /// <summary>
    /// Maps each line load from its wall's original placement and orientation to the moved wall's
    /// placement and orientation. A load becomes a copy from DeepCopy, and that copy is what gets
    /// transformed.
    /// </summary>
    private IEnumerable<ILineLoad3D> RotateLineLoads(
        IEnumerable<ILineLoad3D> lineLoads,
        IList<IElementDefinition<ISlabMark>> walls,
        IList<IElementDefinition<ISlabMark>> newWalls)
    {
        var result = new List<ILineLoad3D>();
        foreach (var lineLoad3D in lineLoads)
        {
            var rotated = lineLoad3D.DeepCopy();
            // First throws if no wall in the list has the load's AssignedToElementGuid, so every
            // load must belong to one of the selected shells and also appear in newWalls.
            var wall = walls.First(x => x.Element.Guid == lineLoad3D.AssignedToElementGuid).Element;
            var newWall = newWalls.First(x => x.Element.Guid == lineLoad3D.AssignedToElementGuid).Element;
            var rotateBetweenElement = new RotateBetweenElement(wall.Placement, wall.Quaternion, newWall.Placement,
                newWall.Quaternion);
            // Start and End are transformed as positions, while Direction is transformed only as a
            // direction.
            rotateBetweenElement.RotatePlacement(rotated.Start);
            rotateBetweenElement.RotatePlacement(rotated.End);
            rotateBetweenElement.RotateDirection(rotated.Direction);
            result.Add(rotated);
        }
        return result;
    }

    /// <summary>
    /// Applies the same old-to-new wall transform as RotateLineLoads, but to a single placement and
    /// direction per point load.
    /// </summary>
    private static IEnumerable<IPointLoad> RotatePointLoads(
        IEnumerable<IPointLoad> pointLoads,
        IList<IElementDefinition<ISlabMark>> walls,
        IList<IElementDefinition<ISlabMark>> newWalls)
    {
        var result = new List<IPointLoad>();
        foreach (var pointLoad in pointLoads)
        {
            var rotated = pointLoad.DeepCopy();
            var wall = walls.First(x => x.Element.Guid == pointLoad.AssignedToElementGuid).Element;
            var newWall = newWalls.First(x => x.Element.Guid == pointLoad.AssignedToElementGuid).Element;
            var rotateBetweenElement = new RotateBetweenElement(wall.Placement, wall.Quaternion, newWall.Placement,
                newWall.Quaternion);
            rotateBetweenElement.RotatePlacement(rotated.Placement);
            rotateBetweenElement.RotateDirection(rotated.Direction);
            result.Add(rotated);
        }
        return result;
    }

    /// <summary>
    /// Lays the walls' vertical planes out as horizontal grid lines. Named grid lines whose plane
    /// holds selected walls come first, in name order, each 5 units above the previous one and
    /// starting at y 0.
    /// </summary>
    private IEnumerable<IGridLine> GetGridLines(IReadOnlyCollection<IElementDefinition<ISlabMark>> walls)
    {
        var result = new List<IGridLine>();
        var planes = walls.Select(x => x.Element).GetUniqueVerticalPlanes().ToList();
        planesOrdered = new List<Plane>();
        var gridLines = unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName();
        var yLocation = 0;
        foreach (var iGridLine in gridLines)
        {
            var gridLinePlane = iGridLine.GetPlane();
            // A matched plane is removed below, so a later grid line on the same plane gets -1
            // here and is skipped.
            var plane = planes.FindIndex(x => x.Equals(gridLinePlane));
            if (plane == -1)
                continue;
            var line = iGridLine.GetLine();
            var wallsOnGridLine = walls.Where(x => x.Element.GetPlane().Equals(gridLinePlane)).ToList();
            // A grid line with no walls is skipped, so it adds nothing to planesOrdered and does
            // not advance yLocation.
            if (!wallsOnGridLine.Any())
                continue;
            var wallBasePoints = wallsOnGridLine.Select(x => new Point2D(x.GetBoundingBox3D().MinimumPoint)).ToList();
            var totalBoundingBox = new BoundingBox3D(wallsOnGridLine.Select(x => x.GetBoundingBox3D()).ToList());
            // The length is the span of the grid line inside the combined wall bounding box, plus
            // 3 for each wall after the first. For example, two walls spanning 8 along the line
            // give 8 + 3 = 11.
            var newLength = totalBoundingBox.GetIntersection(line).GetLength() + (wallsOnGridLine.Count - 1) * 3;
            var gridLine = new GridLine
            {
                Guid = iGridLine.Guid,
                StartPoint = new Point2D(0, yLocation),
                EndPoint = new Point2D(newLength, yLocation),
                Id = iGridLine.Id,
                IdIsLetter = iGridLine.IdIsLetter,
                Prefix = iGridLine.Prefix
            };
            planesOrdered.Add(gridLinePlane);
            result.Add(gridLine);
            yLocation += 5;
            // Removing the matched plane leaves only planes with no named grid line for the loop
            // below.
            planes.RemoveAt(plane);
        }

        // Planes that no named grid line matched get grid lines numbered from 1 with the "UnNamed"
        // prefix. Each has a new Guid on every call and a fixed length of 10, and the 5-unit
        // spacing continues from the named ones.
        var unnamedPlaneCount = 1;
        foreach (var plane in planes)
        {
            const int length = 10;
            var newGridLine = new GridLine
            {
                Guid = Guid.NewGuid(),
                StartPoint = new Point2D(0, yLocation),
                EndPoint = new Point2D(length, yLocation),
                Id = unnamedPlaneCount,
                IdIsLetter = false,
                Prefix = "UnNamed"
            };
            planesOrdered.Add(plane);
            unnamedPlaneCount += 1;
            result.Add(newGridLine);
            yLocation += 5;
        }
        return result;
    }

    /// <summary>
    /// Emits only the storeys that hold selected walls, ordered by height. Each storey's height is
    /// the top Z of its walls' combined bounding box plus an offset that starts at 1 and grows by 3
    /// for each emitted storey. For example, tops of 3 and 6 give heights 4 and 10.
    /// </summary>
    private IEnumerable<IStorey> GetStoreys(IList<IElementDefinition<ISlabMark>> walls)
    {
        var result = new List<IStorey>();
        var height = 1;
        foreach (var storey in unitOfWork.StoreyRepository.GetAll().OrderBy(x => x.Height))
        {
            // Walls are matched by the storey Guid stored on the element, not by their elevation.
            var wallsOnStorey = walls.Where(x => x.Element.Storey == storey.Guid).ToList();
            if (!wallsOnStorey.Any())
                continue;
            var totalBoundingBox = new BoundingBox3D(wallsOnStorey.Select(x => x.GetBoundingBox3D()).ToList());
            var maxHeight = totalBoundingBox.MaximumPoint.Z + height;
            var newStorey = new Storey
            {
                Guid = storey.Guid,
                Height = maxHeight,
                Name = storey.Name
            };
            result.Add(newStorey);
            height += 3;
        }
        return result;
    }

    /// <summary>
    /// Combines wall reactions in the walls' own planes with reactions from other planes, both for
    /// the builder's reaction load cases.
    /// </summary>
    private IEnumerable<ILineLoad3D> GetShellReactions(IList<IElementDefinition<ISlabMark>> shellList)
    {
        var reactionLoadCases = struXMLBuilder.GetReactionLoadCases();
        var wallReactions = wallReactionsStruXML.GetWallReactions(shellList, reactionLoadCases).ToList();
        var reactionsOtherPlanes = wallReactionsStruXML.GetWallReactionsOtherPlanes(shellList, reactionLoadCases);
        wallReactions.AddRange(reactionsOtherPlanes);
        return wallReactions;
    }

    /// <summary>
    /// Converts the anchorage forces connected to the walls into line loads under the builder's
    /// reaction load cases.
    /// </summary>
    private IEnumerable<ILineLoad3D> GetVerticalAnchorages(IEnumerable<IElementDefinition<ISlabMark>> walls)
    {
        return anchorageForceToLineLoadConverter.GetAllAnchorageForcesConnectedToWalls(walls,
            struXMLBuilder.GetReactionLoadCases());
    }

    /// <summary>
    /// Adds one shared "UserDefined" edge connection with stiffness (5, 5) on all three local
    /// translations and zero on all rotations. It then adds a point support at each distinct vertex
    /// of every wall's outer outline.
    /// </summary>
    private void AddPointSupports(IEnumerable<IElementDefinition<ISlabMark>> walls)
    {
        var edgeConnection = new EdgeConnection
        {
            Guid = Guid.NewGuid(),
            Name = "UserDefined",
            Stiffnesses = new Stiffnesses
            {
                MovingLocalX = new Stiffness(5, 5),
                MovingLocalY = new Stiffness(5, 5),
                MovingLocalZ = new Stiffness(5, 5),
                RotationLocalX = new Stiffness(0, 0),
                RotationLocalY = new Stiffness(0, 0),
                RotationLocalZ = new Stiffness(0, 0)
            }
        };
        var edgeConnections = new List<IEdgeConnection> { edgeConnection };
        var supports = new List<IPointSupport>();
        foreach (var element in walls)
        {
            // The HashSet uses Point2DComparer(2), so the shared end and start points of
            // consecutive edges collapse to one vertex and a corner gets a single support.
            var hashSet = new HashSet<Point2D>(new Point2DComparer(2));
            foreach (var edge in element.Mark.Geometry.OuterGeometry.Edges)
            {
                hashSet.Add(edge.GetStartPoint2D());
                hashSet.Add(edge.GetEndPoint2D());
            }

            foreach (var point2D in hashSet)
            {
                // Outline vertices are in the wall's local 2D system and are mapped to global 3D
                // before use. Each support takes the wall's quaternion and references the shared
                // edge connection's Guid.
                var newGlobalPoint = element.TransformLocalToGlobal(point2D);
                var newPointSupport = new PointSupport
                {
                    Guid = Guid.NewGuid(),
                    Position = newGlobalPoint,
                    Rotation = element.Element.Quaternion,
                    EdgeType = edgeConnection.Guid
                };
                supports.Add(newPointSupport);
            }
        }
        struXMLBuilder.AddEdgeConnections(edgeConnections).AddPointSupports(supports);
    }
}
