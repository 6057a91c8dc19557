/*
 * Builds plastic shells, trusses, fake edge connections and fake point supports, with shells and
 * trusses tied to a Google OR-Tools linear Solver passed in. Some methods cover the whole model;
 * others are scoped to a storey, a set of shell guids or a single shell, and many of the scoped
 * ones also receive the full PlasticElements set.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar.Anchorage;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.Services.Bars.Anchorage;

namespace PrefabPrint.PlasticOptimization.Services.Builder
{
    public interface IPlasticElementsBuilder
    {
        IList<PlasticShellElement> GetAllShells(Solver solver);

        IList<PlasticTruss> GetAllTrusses(Solver solver);

        IList<PlasticShellElement> GetShells(Solver solver, IStorey storey, PlasticElements allPlasticElements);

        IList<PlasticShellElement> GetShells(Solver solver, IEnumerable<Guid> shellGuids, int elementId);

        /// <summary>
        /// Receives shells that are already built, an anchorage dictionary and a list of trusses
        /// that are already calculated.
        /// </summary>
        IList<PlasticTruss> GetTrusses(Solver solver, IList<PlasticShellElement> shells,
            PlasticElements allPlasticElements,  AnchorageDictionary anchorageDictionary, List<PlasticTruss> calculatedTrusses);

        /// <summary>
        /// Returns fake edge connections keyed by guid, each list holding connections with their
        /// line index.
        /// </summary>
        Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(
            IList<PlasticShellElement> plasticShellsOnStorey, IStorey storey, PlasticElements allPlasticElements);

        Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(
            PlasticShellElement plasticShell, PlasticElements allPlasticElements);

        List<FakePlasticPointSupport> GetFakePointSupports(IList<IAnchorage> anchoragesOnStorey, IList<PlasticShellElement> shells, IStorey storey,
            PlasticElements allPlasticElements);
    }
}
