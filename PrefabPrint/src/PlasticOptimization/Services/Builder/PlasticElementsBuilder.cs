/*
 * Prepares the plastic shell and truss elements for an OR-Tools linear solver one storey or one
 * element set at a time, and builds temporary edge connections and point supports that stand in
 * for neighbours left outside that set. GetShells uses the repository's storey order to find the
 * storey below, then keeps shells on this storey plus shells below that hang only from it.
 * GetTrusses builds the trusses anchored to those shells and records them in a caller-owned list,
 * so later calls skip them. GetFakeEdgeConnections and GetFakePointSupports then replace the links
 * to elements outside the chosen shells, and point supports gather force limits from the
 * anchorages that meet them.
 */
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Services.Builder.Elements;
using PrefabPrint.Services.Bars.Anchorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.PlasticOptimization.Services.Builder
{
    public class PlasticElementsBuilder : IPlasticElementsBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly PlasticShellBuilder plasticShellBuilder;
        private readonly PlasticTrussBuilder plasticTrussBuilder;
        /// <summary>
        /// Created in the constructor rather than injected; the storey overload of
        /// GetFakeEdgeConnections and GetFakePointSupports use it to build the replacement
        /// connections.
        /// </summary>
        private readonly EdgeConnectionLimitService edgeConnectionLimitService;

        public PlasticElementsBuilder(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, PlasticShellBuilder plasticShellBuilder, PlasticTrussBuilder plasticTrussBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.plasticShellBuilder =  plasticShellBuilder;
            this.plasticTrussBuilder = plasticTrussBuilder;
            this.edgeConnectionLimitService = new EdgeConnectionLimitService();
        }

        /// <summary>
        /// Delegates with no filtering, giving every shell the shell builder knows.
        /// </summary>
        public IList<PlasticShellElement> GetAllShells(Solver solver)
        {
            return this.plasticShellBuilder.GetShells(solver);
        }

        public IList<PlasticTruss> GetAllTrusses(Solver solver)
        {
            return this.plasticTrussBuilder.GetTrusses(solver);
        }

        public IList<PlasticShellElement> GetShells(Solver solver, IEnumerable<Guid> shellGuids, int elementGuid)
        {
            // The guids go into a set so both element lookups test membership quickly; duplicate
            // guids collapse to one.
            HashSet<Guid> shellGuidsAsHashSet = new HashSet<Guid>(shellGuids);

            // Passes null in place of the full element set, and elementGuid as the last argument
            // where the storey overload passes 1.
            return plasticShellBuilder.GetShells(solver, elementJoinedMarkService.GetSlabElements(shellGuidsAsHashSet), elementJoinedMarkService.GetFictitiousShellElements(shellGuidsAsHashSet), null, elementGuid);
        }

        public IList<PlasticShellElement> GetShells(Solver solver, IStorey storey, PlasticElements allPlasticElements)
        {
            // The storey below is taken as the previous entry in the repository's order, so that
            // order must run from bottom to top.
            List<IStorey> allStoreys = this.unitOfWork.StoreyRepository.GetAll().ToList();
            int i = allStoreys.FindIndex(x => x.Guid.Equals(storey.Guid));

            List<PlasticShellElement> plasticShellsOnStorey = new List<PlasticShellElement>();

            // An unknown storey gives i = -1, leaving the list empty, so the shell builder
            // receives empty sequences.
            if (i > -1)
            {
                IStorey storeyBelow = null;
                // On the first storey storeyBelow stays null; Guid.Equals(null) is false, so only
                // same-storey connections and supports count, and no lower shells are added.
                if (i > 0)
                {
                    storeyBelow = allStoreys[i - 1];
                }

                // Keeps shells on this storey that have at least one edge joined to a shell on
                // this or the storey below, or that carry a support; shells on this storey joined
                // only to storeys above are left out.
                plasticShellsOnStorey = allPlasticElements.GetShellElements()
                    .Where(x => x.GetShell().GetStorey().Guid.Equals(storey.Guid))
                    .Where(x => x.GetEdges().Any(e => e.ConnectedTo.Any(y => y.GetShellElement().GetShell().GetStorey().Guid.Equals(storey.Guid) || y.GetShellElement().GetShell().GetStorey().Guid.Equals(storeyBelow?.Guid)) || e.ConnectedSupports.Count > 0))
                    .ToList();

                // Lower-storey shells with no supports whose every connection reaches this storey
                // hang from it and are solved with it. All is true on empty sequences, so a lower
                // shell with no connections at all also qualifies.
                var plasticShellsOnlyConnectedToStoreysBelow = allPlasticElements.GetShellElements()
                    .Where(x => x.GetShell().GetStorey().Guid.Equals(storeyBelow?.Guid))
                    .Where(x => x.GetEdges().All(e => e.ConnectedSupports.Count == 0))
                    .Where(x => x.GetEdges().All(e => e.ConnectedTo.All(y => y.GetShellElement().GetShell().GetStorey().Guid.Equals(storey.Guid))))
                    .ToList();

                plasticShellsOnStorey.AddRange(plasticShellsOnlyConnectedToStoreysBelow);
            }

            IEnumerable<IElementDefinition<ISlabMark>> slabElements = plasticShellsOnStorey.Where(x => x.GetShell().Mark.Type == Domain.DataTransferObject.Enums.ElementType.Slab)
                // The import types a model's slabs and panels as walls, plates or profiled plates.
                .Concat(plasticShellsOnStorey.Where(x => x.GetShell().Mark.IsPhysicalPlane()))
                .Select(x => x.GetShell().CastElementDefinition<ISlabMark>());

            IEnumerable<IElementDefinition<IFictitiousShellMark>> fictitiousShellElements = plasticShellsOnStorey.Where(x => x.GetShell().Mark.Type == Domain.DataTransferObject.Enums.ElementType.FictitiousShell)
                .Select(x => x.GetShell().CastElementDefinition<IFictitiousShellMark>());

            // Unlike the guid overload, this passes the full element set and 1 as the last
            // argument.
            return this.plasticShellBuilder.GetShells(solver, slabElements, fictitiousShellElements, allPlasticElements, 1);
        }

        public IList<PlasticTruss> GetTrusses(Solver solver, IList<PlasticShellElement> shells, PlasticElements allPlasticElements, AnchorageDictionary anchorageDictionary, List<PlasticTruss> calculatedTrusses)
        {
            List<Guid> shellGuids = shells.Select(x => x.GetElementGuid()).ToList();

            // Only anchorages touching at least one of the given shells are considered.
            AnchorageDictionary relevantAnchorages = new AnchorageDictionary(anchorageDictionary.GetConnectedToShells(shellGuids));

            // Removing trusses already in calculatedTrusses means a truss reached from two storeys
            // is built once, at its first call.
            relevantAnchorages.RemoveAnchorages(calculatedTrusses.Select(x => x.Truss.Element.Guid));

            List<PlasticTruss> trusses = this.plasticTrussBuilder.GetTrusses(solver, relevantAnchorages.TrussGuids.Values.ToList());

            // The caller's list is mutated here; the same list must be passed on later calls for
            // the skip in RemoveAnchorages to work.
            calculatedTrusses.AddRange(trusses);

            return trusses;
        }

        /// <summary>
        /// The result is keyed by the element guid of the shell owning each partner edge; each
        /// entry pairs a connection with a line index.
        /// </summary>
        public Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(IList<PlasticShellElement> plasticShellsOnStorey, IStorey storey, PlasticElements allPlasticElements)
        {
            Dictionary<Guid, List<EdgeConnectionWithLineIndex>> vs = new Dictionary<Guid, List<EdgeConnectionWithLineIndex>>();

            List<IStorey> allStoreys = this.unitOfWork.StoreyRepository.GetAll().ToList();
            int i = allStoreys.FindIndex(x => x.Guid.Equals(storey.Guid));

            // These are the hanging lower shells GetShells added; they stay in the current set, so
            // they are not treated as outside neighbours below.
            List<PlasticShellElement> plasticShellsOnlyConnectedToShellsAbove = plasticShellsOnStorey
                    .Where(x => x.GetShell().GetStorey().Guid != storey.Guid)
                    .ToList();

            // Needs a storey below; on the first storey, or for an unknown storey, the result is
            // an empty dictionary.
            if (i > 0)
            {
                IStorey storeyBelow = allStoreys[i - 1];

                var plasticShellsBelow = allPlasticElements.GetShellElements()
                    .Where(x => x.GetShell().GetStorey().Guid.Equals(storeyBelow.Guid))
                    .Where(x => !plasticShellsOnlyConnectedToShellsAbove.Select(y => y.GetShell().Element.Guid).Contains(x.GetElementGuid()))
                    .ToList();

                foreach (PlasticShellElement plasticShell in plasticShellsOnStorey)
                {
                    // The shell is looked up again in the full set by element guid, and First
                    // throws if it is missing. Its edges joined to a remaining lower shell are
                    // taken, and their partner edges not on this storey are collected.
                    List<PlasticEdge> plasticEdgesAbove = allPlasticElements.GetShellElements().Where(x => x.GetShell().Element.Guid.Equals(plasticShell.GetShell().Element.Guid)).First()
                        .GetEdges()
                        .Where(x => x.ConnectedTo.Any(e => plasticShellsBelow.Select(s => s.GetShell().Element.Guid).Contains(e.GetShellElement().GetShell().Element.Guid)))
                        .SelectMany(x => x.ConnectedTo.Where(e => e.GetShellElement().GetShell().GetStorey().Guid != storey.Guid))
                        .ToList();

                    foreach (PlasticEdge edge in plasticEdgesAbove)
                    {
                        Guid guid = edge.GetShellElement().GetElementGuid();

                        if (!vs.ContainsKey(guid))
                        {
                            vs.Add(guid, new List<EdgeConnectionWithLineIndex>());
                        }

                        // Each partner edge gets a new line-support connection built for this
                        // storey, in place of the real link to the shell being solved. An edge
                        // reached from two shells gets two entries.
                        IEdgeConnection fassi = this.edgeConnectionLimitService.CreateNewLineSupportEdgeConnection(edge, allPlasticElements, storey);

                        // The line index is one less than the edge's unique id, so id 3 gives 2.
                        int lastEdgeIndex = edge.GetUniqueId() - 1;

                        EdgeConnectionWithLineIndex fpls = new EdgeConnectionWithLineIndex(fassi, lastEdgeIndex);

                        vs[guid].Add(fpls);
                    }
                }
            }
            
            return vs;
        }

        /// <summary>
        /// Single-shell variant: takes the shell's edges joined to any shell linked back to it and
        /// lists all their partner edges. Each partner edge keeps its existing connection; no new
        /// one is made.
        /// </summary>
        public Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(PlasticShellElement plasticShell, PlasticElements allPlasticElements)
        {
            Dictionary<Guid, List<EdgeConnectionWithLineIndex>> vs = new Dictionary<Guid, List<EdgeConnectionWithLineIndex>>();

            var connectedPlasticShells = allPlasticElements.GetShellElements()
                .Where(x => x.GetEdges().Any(e => e.ConnectedTo.Any(c => c.GetShellElement().GetShell().Element.Guid == plasticShell.GetShell().Element.Guid)))
                .ToList();

            List<PlasticEdge> plasticEdgesBelow = allPlasticElements.GetShellElements().Where(x => x.GetShell().Element.Guid.Equals(plasticShell.GetShell().Element.Guid)).First()
                .GetEdges()
                .Where(x => x.ConnectedTo.Any(e => connectedPlasticShells.Select(s => s.GetShell().Element.Guid).Contains(e.GetShellElement().GetShell().Element.Guid)))
                .SelectMany(x => x.ConnectedTo)
                .ToList();

            foreach (PlasticEdge edge in plasticEdgesBelow)
            {
                Guid guid = edge.GetShellElement().GetElementGuid();

                if (!vs.ContainsKey(guid))
                {
                    vs.Add(guid, new List<EdgeConnectionWithLineIndex>());
                }

                IEdgeConnection fassi = edge.EdgeConnection;

                int lastEdgeIndex = edge.GetUniqueId() - 1;

                EdgeConnectionWithLineIndex fpls = new EdgeConnectionWithLineIndex(fassi, lastEdgeIndex);

                vs[guid].Add(fpls);
            }

            return vs;
        }

        public List<FakePlasticPointSupport> GetFakePointSupports(IList<IAnchorage> anchoragesOnStorey, IList<PlasticShellElement> shells, IStorey storey, PlasticElements allPlasticElements)
        {
            // No anchorages gives an empty list without reading the shells.
            if (!anchoragesOnStorey.Any())
            {
                return new List<FakePlasticPointSupport>();
            }

            List<FakePlasticPointSupport> fakePointSupports = new List<FakePlasticPointSupport>();

            List<Guid> shellGuids = shells.Select(x => x.GetElementGuid()).ToList();

            foreach (var rebarTrussElement in anchoragesOnStorey)
            {
                if (!rebarTrussElement.IsConnectedInBothEnds(shellGuids))
                {
                    // The support reuses the truss guid. Its start-point position is replaced
                    // further down.
                    Domain.Models.Dimension.Support.PointSupport fps = new Domain.Models.Dimension.Support.PointSupport
                    {
                        Guid = rebarTrussElement.Truss.Element.Guid,
                        Name = "PFPTemp",
                        
                        Position = rebarTrussElement.Truss.Mark.Edge.GetLineSegment().Point1.TransformLocalToGlobal(rebarTrussElement.Truss.Element.Quaternion, rebarTrussElement.Truss.Element.Placement),
                        Rotation = new Common.Geometry.Quaternion(1, 0, 0, 0)
                    };

                    Guid guid = Guid.Empty;

                    Domain.Models.Dimension.EdgeConnection.EdgeConnection fassi;

                    PlasticShellElement plasticShellElement = null;
                    Common.Geometry.Point2D point2D = null;

                    // If the start is in the set, the far end is the end shell at Point2;
                    // otherwise the reverse. If neither end is in the set, the shell and the point
                    // both stay null.
                    if (shellGuids.Contains(rebarTrussElement.StartConnectedElementGuid))
                    {
                        plasticShellElement = allPlasticElements.GetShellElements()
                            .FirstOrDefault(x => x.GetShell().Element.Guid.Equals(rebarTrussElement.EndConnectedElementGuid));

                        point2D = rebarTrussElement.Truss.Mark.Edge.GetLineSegment().Point2;
                    }
                    else if (shellGuids.Contains(rebarTrussElement.EndConnectedElementGuid))
                    {
                        plasticShellElement = allPlasticElements.GetShellElements()
                            .FirstOrDefault(x => x.GetShell().Element.Guid.Equals(rebarTrussElement.StartConnectedElementGuid));

                        point2D = rebarTrussElement.Truss.Mark.Edge.GetLineSegment().Point1;
                    }

                    // With no far-end shell, a bare placeholder connection still receives limits
                    // but is never added to the result.
                    if (plasticShellElement == null)
                    {
                        fassi = new Domain.Models.Dimension.EdgeConnection.EdgeConnection
                        {
                            Name = "TempPFP"
                        };
                    }
                    else
                    {
                        // Only supports with a known far-end shell reach the result, paired with a
                        // point-support connection made for that shell on this storey.
                        fassi = edgeConnectionLimitService.CreateNewPointSupportEdgeConnection(plasticShellElement.GetShell(), allPlasticElements, storey);

                        fakePointSupports.Add(new FakePlasticPointSupport(fps, fassi));
                    }

                    // Moves the support to the far-end point in global coordinates, using the
                    // truss rotation and placement. It becomes null when neither end is in the
                    // set.
                    fps.Position = point2D?.TransformLocalToGlobal(rebarTrussElement.Truss.Element.Quaternion, rebarTrussElement.Truss.Element.Placement);

                    // Scans every anchorage in the model, not only those on this storey.
                    foreach (IAnchorage anchorage in allPlasticElements.GetAnchorages())
                    {
                        if (!anchorage.Truss.Element.Guid.Equals(rebarTrussElement.Truss.Element.Guid))
                        {
                            // Only the other anchorages that end at the support, the far end of
                            // this truss, add to its limits.
                            if (anchorage.IsConnectedToPoint(fps.Position))
                            {
                                AddToPlasticLimit(fassi.PlasticLimits, anchorage, fps.Position);
                            }
                        }
                    }

                    // Links the support to its connection by guid, falling back to Guid.Empty when
                    // the connection is null.
                    fps.EdgeType = fassi?.Guid ?? guid;
                }
            }

            return fakePointSupports;
        }

        /// <summary>
        /// Adds one anchorage's largest design forces, resolved along its direction at the support,
        /// to the connection's limits, split by component into positive and negative parts.
        /// </summary>
        private void AddToPlasticLimit(Domain.Models.Dimension.Stiffness.IPlasticLimits plasticLimits, IAnchorage anchorage, Common.Geometry.Point3D supportPoint)
        {
            Common.Geometry.Point3D tension = new Common.Geometry.Point3D();
            Common.Geometry.Point3D compression = new Common.Geometry.Point3D();

            // The flag tells Direction whether the support is at the truss placement point, and
            // the result is negated.
            var direction = anchorage.Direction(supportPoint.Equals(anchorage.Truss.Element.Placement)).Scale(-1);

            // Starting at zero means negative design forces never lower the maxima, and no load
            // combinations gives zero forces.
            double maxTension = 0;
            double maxCompression = 0;

            foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
            {
                maxTension = Math.Max(maxTension, anchorage.GetDesignTensionForce(loadCombination.Guid));
                maxCompression = Math.Max(maxCompression, anchorage.GetDesignCompressionForce(loadCombination.Guid));
            }

            // Each scaling starts from its own copy of direction, so the two products do not
            // depend on each other's result.
            tension.Add(direction.DeepCopy().Scale(maxTension));
            compression.Add(direction.DeepCopy().Scale(maxCompression));

            // Tension and compression use the same direction, so both add to the same side. With
            // direction (0.6, -0.8, 0), tension 10 and compression 5, the vectors are (6, -8, 0)
            // and (3, -4, 0), so X positive gains 9 and Y negative gains 12.
            plasticLimits.MovingLocalX.Positive += Math.Max(tension.X, 0) + Math.Max(compression.X, 0);
            plasticLimits.MovingLocalY.Positive += Math.Max(tension.Y, 0) + Math.Max(compression.Y, 0);
            plasticLimits.MovingLocalZ.Positive += Math.Max(tension.Z, 0) + Math.Max(compression.Z, 0);

            // Negative components are added as magnitudes, so the limits only grow.
            plasticLimits.MovingLocalX.Negative += Math.Abs(Math.Min(tension.X, 0)) + Math.Abs(Math.Min(compression.X, 0));
            plasticLimits.MovingLocalY.Negative += Math.Abs(Math.Min(tension.Y, 0)) + Math.Abs(Math.Min(compression.Y, 0));
            plasticLimits.MovingLocalZ.Negative += Math.Abs(Math.Min(tension.Z, 0)) + Math.Abs(Math.Min(compression.Z, 0));
        }
    }
}
